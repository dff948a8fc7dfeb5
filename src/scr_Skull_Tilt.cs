/*
 * Shifts the object by device tilt relative to the reading taken in Start: each axis sits at its
 * start position plus (current acceleration - start acceleration) times 4.8, so acceleration x
 * going from 0.1 to 0.3 moves x by 0.96.
 */
using UnityEngine;

[System.Serializable]
public class scr_Skull_Tilt : MonoBehaviour
{
	[HideInInspector]public float TILT_X;
	[HideInInspector]public float TILT_Y;
	[HideInInspector]public float MY_TILT_X;
	[HideInInspector]public float MY_TILT_Y;
	[HideInInspector]public float TILT_X_START;
	[HideInInspector]public float TILT_Y_START;
	[HideInInspector]public float START_X;
	[HideInInspector]public float START_Y;
	[HideInInspector]public float TILT_AMOUNT = 4.8f;

	public virtual void Start ()
	{
		START_X = transform.localPosition.x;
		START_Y = transform.localPosition.y;
		TILT_X = Input.acceleration.x*TILT_AMOUNT;
		TILT_Y = Input.acceleration.y*TILT_AMOUNT;
		MY_TILT_X = TILT_X;
		MY_TILT_Y = TILT_Y;
		TILT_X_START = TILT_X;
		TILT_Y_START = TILT_Y;
	}

	public virtual void Update ()
	{
		if(global.PAUSE>=0)
		{
			TILT_X = Input.acceleration.x*TILT_AMOUNT;
			TILT_Y = Input.acceleration.y*TILT_AMOUNT;
			// Adding the whole gap sets MY_TILT_X and MY_TILT_Y to the new reading, so the
			// position follows each reading with no easing.
			MY_TILT_X = MY_TILT_X+(TILT_X-MY_TILT_X);
			MY_TILT_Y = MY_TILT_Y+(TILT_Y-MY_TILT_Y);
			Vector3 LOCAL_POSITION = transform.localPosition;
			LOCAL_POSITION.x = START_X-(TILT_X_START-MY_TILT_X);
			transform.localPosition = LOCAL_POSITION;
			LOCAL_POSITION = transform.localPosition;
			LOCAL_POSITION.y = START_Y-(TILT_Y_START-MY_TILT_Y);
			transform.localPosition = LOCAL_POSITION;
		}
	}


}
