/*
 * Moves the main texture offset of its renderer by fixed steps each frame.
 */
using UnityEngine;

[System.Serializable]
public class scr_Texture_Scroll : MonoBehaviour {
	[HideInInspector]
	public float X_OFFSET;
	[HideInInspector]
	public float Y_OFFSET;
	public float X_SPEED;
	public float Y_SPEED;
	
	public scr_Texture_Scroll() {
	}
	
	public virtual void Update() {
		if (global.PAUSE >= 0) {
			X_OFFSET += X_SPEED;
			Y_OFFSET += Y_SPEED;
			// The offset is the running total of steps times the current frame time, not a sum of
			// time-scaled steps.
			renderer.material.SetTextureOffset("_MainTex", new Vector2(X_OFFSET * global.TIME, Y_OFFSET * global.TIME));
		}
	}
}
