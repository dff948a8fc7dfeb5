/*
 * Animates a skull in two modes. While global.PAUSE is 4 it runs a DURATION-frame intro that grows
 * the scale from 0.01 to 0.4, spins by ROTATION and fades the red tint of the first child. In
 * other non-negative pause states, with the graphics option on, it shifts with device tilt,
 * weighted by how far that intro got (FRAME/DURATION).
 */
using UnityEngine;

[System.Serializable]
public class scr_Skull : MonoBehaviour
{
	[HideInInspector]public float DURATION;
	[HideInInspector]public float FRAME;
	[HideInInspector]public float SCALE;
	[HideInInspector]public float JAW_SPEED;
	[HideInInspector]public float SCALE_START;
	[HideInInspector]public float SCALE_END;
	[HideInInspector]public float ALPHA;
	[HideInInspector]public GameObject JAW;
	[HideInInspector]public GameObject SKULL;
	[HideInInspector]public GameObject MASK;
	[HideInInspector]public float ROTATION;

	[HideInInspector]public bool SET_TILT_VALUES;
	[HideInInspector]public float TILT_X;
	[HideInInspector]public float TILT_Y;
	[HideInInspector]public float MY_TILT_X;
	[HideInInspector]public float MY_TILT_Y;
	[HideInInspector]public float TILT_X_START;
	[HideInInspector]public float TILT_Y_START;
	[HideInInspector]public float START_X;
	[HideInInspector]public float START_Y;
	[HideInInspector]public float TILT_AMOUNT = 10;

	public virtual void Start ()
	{
		FRAME = 0;
		DURATION = 100;
		SCALE_START = 0.01f;
		SCALE_END = 0.4f;
		// Random spin rate in [-1, 1]; its sign sets the direction.
		ROTATION = Random.value*2-1;
		ALPHA = 0;
		Vector3 LOCAL_SCALE = transform.localScale;
		LOCAL_SCALE.x = transform.localScale.x*global.STRETCH_ASPECT;
		transform.localScale = LOCAL_SCALE;
	}

	public virtual void Update ()
	{
		if(global.PAUSE>=0)
		{
			if(global.PAUSE==4)
			{
				if(FRAME<DURATION)
				{
					FRAME += global.FPS_RATIO;
					// With f = FRAME/DURATION, alpha rises from 0 at f 0 to 0.55 at f 0.5, then
					// falls to 0.1 at f 1.
					ALPHA = 0.5f-Mathf.Abs(FRAME/DURATION-0.5f)+(FRAME/DURATION)/10;
					transform.GetChild(0).renderer.material.SetColor("_TintColor",new Color(0.5f,0,0,ALPHA));
					SCALE = SCALE_START+FRAME/DURATION*(SCALE_END-SCALE_START);
					transform.localScale = new Vector3(SCALE,SCALE,SCALE);
					transform.Rotate(Vector3.forward*ROTATION*global.FRAME_SPEED);
				}
			}
			else if(global.OPTIONS_GRAPHICS==true)
			{
				// The first tilt frame records the rest position and the current tilt as a
				// baseline, so later movement is relative to it.
				if(!SET_TILT_VALUES)
				{
					START_X = transform.localPosition.x;
					START_Y = transform.localPosition.y;
					TILT_X = Input.acceleration.x*TILT_AMOUNT;
					TILT_Y = Input.acceleration.y*TILT_AMOUNT;
					MY_TILT_X = TILT_X;
					MY_TILT_Y = TILT_Y;
					TILT_X_START = TILT_X;
					TILT_Y_START = TILT_Y;
					SET_TILT_VALUES = true;
				}
				TILT_X = Input.acceleration.x*TILT_AMOUNT;
				TILT_Y = Input.acceleration.y*TILT_AMOUNT;
				// Each frame closes a fifth of the gap to the new reading: if TILT_X jumps from 0
				// to 2, MY_TILT_X becomes 0.4, then 0.72.
				MY_TILT_X = MY_TILT_X+(TILT_X-MY_TILT_X)/5;
				MY_TILT_Y = MY_TILT_Y+(TILT_Y-MY_TILT_Y)/5;
				Vector3 LOCAL_POSITION = transform.localPosition;
				// The tilt offset is multiplied by FRAME/DURATION, so with FRAME 0 the skull sits
				// at 0 on each axis.
				LOCAL_POSITION.x = (START_X-(TILT_X_START-MY_TILT_X))*(FRAME/DURATION);
				transform.localPosition = LOCAL_POSITION;
				LOCAL_POSITION = transform.localPosition;
				LOCAL_POSITION.y = (START_Y-(TILT_Y_START-MY_TILT_Y))*(FRAME/DURATION);
				transform.localPosition = LOCAL_POSITION;
			}
		}
	}


}
