/*
 * Moves its transform with the device accelerometer. Start records the starting local x and y and
 * the tilt at that moment. While PAUSE is 0 or more, Update eases MY_TILT toward the current tilt
 * and offsets the start position by how far the smoothed tilt has moved since Start.
 */
using UnityEngine;

[System.Serializable]
public class scr_Camera_Tilt : MonoBehaviour {
	[HideInInspector]public float TILT_X;
	[HideInInspector]public float TILT_Y;
	[HideInInspector]public float MY_TILT_X;
	[HideInInspector]public float MY_TILT_Y;
	[HideInInspector]public float TILT_X_START;
	[HideInInspector]public float TILT_Y_START;
	[HideInInspector]public float START_X;
	[HideInInspector]public float START_Y;
	[HideInInspector]public float TILT_AMOUNT = 4.8f;

	void Start () {
		START_X = transform.localPosition.x;
		START_Y = transform.localPosition.y;

		// The tilt read at Start becomes the zero point, so the object stays where it began until
		// the device moves.
		TILT_X = Input.acceleration.x*TILT_AMOUNT;
		TILT_Y = Input.acceleration.y*TILT_AMOUNT;
		MY_TILT_X = TILT_X;
		MY_TILT_Y = TILT_Y;
		TILT_X_START = TILT_X;
		TILT_Y_START = TILT_Y;
	}

	void Update () {
		//Running
		if (global.PAUSE >= 0) {
			TILT_X = Input.acceleration.x*TILT_AMOUNT;
			TILT_Y = Input.acceleration.y*TILT_AMOUNT;
			// Each frame closes a fifth of the gap. For example, going from 0 toward 4.8 gives
			// 0.96 and then 1.728.
			MY_TILT_X += (TILT_X-MY_TILT_X)/5;
			MY_TILT_Y += (TILT_Y-MY_TILT_Y)/5;
			
			// The result is START_X + MY_TILT_X - TILT_X_START, so the position at start is kept.
			transform.localPosition = new Vector3(START_X - (TILT_X_START - MY_TILT_X), transform.localPosition.y, transform.localPosition.z);
			transform.localPosition = new Vector3(transform.localPosition.x, START_Y - (TILT_Y_START - MY_TILT_Y), transform.localPosition.z);
		}
	}
}
