using UnityEngine;

[System.Serializable]
public class scr_Stats_Medal : MonoBehaviour {
	[HideInInspector]
	public GameObject TEXT;
	[HideInInspector]
	public GameObject MESH;
	public float INDEX;
	
	public scr_Stats_Medal() {
	}
}
