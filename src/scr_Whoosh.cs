/*
 * Spins the object around its z axis on each unpaused frame by SPEED times the frame speed.
 */
using UnityEngine;

[System.Serializable]
public class scr_Whoosh : MonoBehaviour {
	public float SPEED;
	public virtual void Update () {
		if (global.PAUSE == 0)
			transform.Rotate(0, 0, SPEED*global.FRAME_SPEED);
	}
	public virtual void Main () {
	}
}
