/*
 * Makes an object oscillate around its parent's position on each axis whose amount is nonzero. A
 * separate phase counter per axis advances each frame, but only while the game is unpaused and
 * graphics options are on.
 */
using UnityEngine;
using System;

[System.Serializable]
public class scr_Wiggle : MonoBehaviour {
	public float X_AMOUNT;
	public float Y_AMOUNT;
	public float Z_AMOUNT;

	public float X_SPEED;
	public float Y_SPEED;
	public float Z_SPEED;

	/// <summary>
	/// These phase counters are advanced in Update and are hidden from the inspector.
	/// </summary>
	[HideInInspector]
	public float X_COUNT;

	[HideInInspector]
	public float Y_COUNT;

	[HideInInspector]
	public float Z_COUNT;
	public virtual void Update () {
		if (global.PAUSE == 0 && global.OPTIONS_GRAPHICS == true) {
			float newX;
			Vector3 positionX;
			float newY;
			Vector3 positionY;
			float newZ;
			Vector3 positionZ;
			if (X_AMOUNT != 0) {
				// The phase grows by SPEED/100 per frame, scaled by the FPS ratio; for example,
				// X_SPEED 5 at ratio 1 adds 0.05 radians.
				X_COUNT = X_COUNT + X_SPEED / 100 * global.FPS_RATIO;
				// The object sits at the parent coordinate minus cos(phase) times AMOUNT/100, so
				// AMOUNT 50 swings it ±0.5 around the parent at frame speed 1. A parent transform
				// is required.
				newX = transform.parent.position.x - Mathf.Cos(X_COUNT) * (X_AMOUNT / 100) * global.FRAME_SPEED;
				positionX = transform.position;
				positionX.x = newX;
				transform.position = positionX;
			}
			if (Y_AMOUNT != 0) {
				Y_COUNT = Y_COUNT + Y_SPEED / 100 * global.FPS_RATIO;
				newY = transform.parent.position.y - Mathf.Cos(Y_COUNT) * (Y_AMOUNT / 100) * global.FRAME_SPEED;
				positionY = transform.position;
				positionY.y = newY;
				transform.position = positionY;
			}
			if (Z_AMOUNT != 0) {
				Z_COUNT = Z_COUNT + Z_SPEED / 100 * global.FPS_RATIO;
				newZ = transform.parent.position.z - Mathf.Cos(Z_COUNT) * (Z_AMOUNT / 100) * global.FRAME_SPEED;
				positionZ = transform.position;
				positionZ.z = newZ;
				transform.position = positionZ;
			}
		}
	}
	public virtual void Main () {
	}
}
