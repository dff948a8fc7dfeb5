using UnityEngine;

[System.Serializable]
public class scr_Shop_Shine : MonoBehaviour
{
	/// <summary>
	/// Only DELAY is set in the Inspector; the hidden fields are runtime state.
	/// </summary>
	public float DELAY;
	[HideInInspector]public float SPEED;
	[HideInInspector]public float FRAME;
	[HideInInspector]public float DELAY_FRAME;
	[HideInInspector]public bool DELAYING;
	[HideInInspector]public GameObject MESH;
	[HideInInspector]public float CURRENT_TEXTURE;


}
