/*
 * Moves the object DISTANCE along DIRECTION over DURATION units of global.TIME, then destroys this
 * component, or the whole object when DELETE is set. Each frame it computes the eased total
 * displacement for the elapsed time and moves only by its difference from DELTA, the total already
 * applied.
 */
using UnityEngine;

[System.Serializable]
public class scr_Slide : MonoBehaviour
{
	public string DIRECTION;
	public float DISTANCE;
	public float DURATION;
	public bool SMOOTH_IN;
	public bool SMOOTH_OUT;
	public bool DELETE;
	public bool HOLD;
	[HideInInspector]public float TIME;
	[HideInInspector]public float FRAME;
	[HideInInspector]public float STEP;
	[HideInInspector]public float DELTA;

	public virtual void Update ()
	{
		if(global.PAUSE>=0)
		{
			if(!HOLD)
			{
				FRAME += global.TIME;
				TIME = FRAME;
				// Easing: linear, ease-out with only SMOOTH_OUT, ease-in with only SMOOTH_IN, and
				// a half cosine with both.
				if(!SMOOTH_IN)
				{
					if(!SMOOTH_OUT)
					{
						STEP = DISTANCE/DURATION*TIME;
					}
					else
					{
						STEP = DISTANCE*Mathf.Cos(TIME/(DURATION*2/global.PI)-(global.PI/2));
					}
				}
				else
				{
					if(!SMOOTH_OUT)
					{
						STEP = DISTANCE*Mathf.Cos(TIME/(DURATION*2/global.PI)+global.PI)+DISTANCE;
					}
					else
					{
						STEP = DISTANCE/2*Mathf.Cos(TIME/(DURATION/global.PI)+global.PI)+DISTANCE/2;
					}
				}
				// Linear example, DISTANCE 10 and DURATION 5: TIME 1 gives STEP 2 and DELTA 2;
				// TIME 2 gives STEP 4 - 2 = 2.
				STEP -= DELTA;
				DELTA += STEP;
				Vector3 POSITION = transform.position;
				if(DIRECTION=="X")
				{
					POSITION.x = transform.position.x+STEP;
					transform.position = POSITION;
				}
				else if(DIRECTION=="Y")
				{
					POSITION.y = transform.position.y+STEP;
					transform.position = POSITION;
				}
				else if(DIRECTION=="Z")
				{
					POSITION.z = transform.position.z+STEP;
					transform.position = POSITION;
				}
				if(TIME>=DURATION)
				{
					if(!DELETE)
					{
						Destroy(this);
					}
					else
					{
						Destroy(gameObject);
					}
				}
			}
		}
	}


}
