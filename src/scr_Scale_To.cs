/*
 * Scales the object linearly from its localScale at Start to SCALE_END over DURATION, advancing by
 * global.TIME whenever PAUSE is at least zero and HOLD is false. Start overwrites any SCALE_START
 * set in the inspector. At the end it snaps to SCALE_END, then removes only this component, or the
 * whole object if DELETE is set.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_Scale_To : MonoBehaviour
{
	//Hide Variables
	[HideInInspector]
	public float TIME;
	[HideInInspector]
	public Vector3 SCALE_CURRENT;
	[HideInInspector]
	public Vector3 SCALE_DIFFERENCE;

	//Access Variables
	public float DURATION;
	public bool DELETE;
	public bool HOLD;
	public Vector3 SCALE_START;
	public Vector3 SCALE_END;
	
	//Fuctions
	public virtual void Start()
	{
		SCALE_START = transform.localScale;
		SCALE_CURRENT = SCALE_START;
		SCALE_DIFFERENCE = SCALE_START - SCALE_END;
	}

	public virtual void Update()
	{
		if(global.PAUSE >= 0 && HOLD == false)
		{
			TIME += global.TIME;	

			//Scale
			if(SCALE_DIFFERENCE.x != 0)
			SCALE_CURRENT.x = SCALE_START.x - SCALE_DIFFERENCE.x * (TIME / DURATION);
			if(SCALE_DIFFERENCE.y != 0)
			SCALE_CURRENT.y = SCALE_START.y - SCALE_DIFFERENCE.y * (TIME / DURATION);
			if(SCALE_DIFFERENCE.z != 0)
			SCALE_CURRENT.z = SCALE_START.z - SCALE_DIFFERENCE.z * (TIME / DURATION);
			transform.localScale = SCALE_CURRENT;

			//End Actions
			if(TIME >= DURATION)
			{
				transform.localScale = SCALE_END;
				if(DELETE == false)
				Destroy(this);
				else
				Destroy(gameObject);
			}
		}
	}
}
