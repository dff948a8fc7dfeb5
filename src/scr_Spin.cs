/*
 * Rotates its object at a set speed per axis while PAUSE is 0 or 64, and can start it at a random
 * angle.
 */
using UnityEngine;

[System.Serializable]
public class scr_Spin : MonoBehaviour {
	public float X_SPEED;
	public float Y_SPEED;
	public float Z_SPEED;
	public bool RANDOM_START;
	
	public scr_Spin() {
	}
	
	public virtual void Start() {
		if (RANDOM_START == true) {
			// Each line sets the whole angle, so if several speeds are nonzero, the last such axis
			// decides the start angle.
			if (X_SPEED != 0) transform.localEulerAngles = new Vector3(Random.value * 360, 0, 0);
			if (Y_SPEED != 0) transform.localEulerAngles = new Vector3(0, Random.value * 360, 0);
			if (Z_SPEED != 0) transform.localEulerAngles = new Vector3(0, 0, Random.value * 360);
		}
	}
	
	public virtual void Update() {
		// Speeds are degrees per second, because each is scaled by the frame time in global.TIME.
		if (global.PAUSE == 0 || global.PAUSE == 64) transform.Rotate(global.TIME * X_SPEED, global.TIME * Y_SPEED, global.TIME * Z_SPEED);
	}
}
