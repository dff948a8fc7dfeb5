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
	// The shine's sheet is one row of this many frames.
	public const float FRAMES = 8;

	public virtual void Start ()
	{
		MESH = transform.Find("MESH").gameObject;
		SPEED = 2;
		DELAYING = true;
	}

	/// <summary>
	/// Waits DELAY frames, then shows each frame of the sheet for SPEED frames; after the last one
	/// the shine is gone.
	/// </summary>
	public virtual void Update ()
	{
		if(DELAYING)
		{
			DELAY_FRAME += global.FPS_RATIO;
			if(DELAY_FRAME >= DELAY)
				DELAYING = false;
			return;
		}
		FRAME += global.FPS_RATIO;
		if(FRAME >= SPEED)
		{
			FRAME = 0;
			CURRENT_TEXTURE++;
			if(CURRENT_TEXTURE >= FRAMES)
				Destroy(gameObject);
			else
				MESH.renderer.material.SetTextureOffset("_MainTex", new Vector2(CURRENT_TEXTURE/FRAMES, 0));
		}
	}
}
