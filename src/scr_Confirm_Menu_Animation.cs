/*
 * Stretches an object's y scale from 0 to 1 when TYPE is "OPEN", or shrinks it from 1 to 0 when
 * TYPE is "CLOSE", over DURATION updates. This ignores pause and frame rate.
 */
using UnityEngine;

[System.Serializable]
public class scr_Confirm_Menu_Animation : MonoBehaviour
{
	public string  TYPE;
	public float  DURATION = 10;
	[HideInInspector]   public float  SCALE;
	[HideInInspector]   public float  FRAME;
	public virtual void  Start (){
		if (TYPE == "OPEN")
			SCALE = 0;
		
		else if (TYPE == "CLOSE")
			SCALE = 1;
		
		Vector3 LOCAL_SCALE = transform.localScale;
		LOCAL_SCALE.y = SCALE;
		transform.localScale = LOCAL_SCALE;
	}
	
	public virtual void  Update (){
		FRAME++;
		if (TYPE == "OPEN") {
			if (FRAME <= DURATION) {
				// With DURATION 10, update 5 gives a scale of 0.5.
				SCALE = FRAME / DURATION;
				Vector3 LOCAL_SCALE = transform.localScale;
				LOCAL_SCALE.y = SCALE;
				transform.localScale = LOCAL_SCALE;
			}
			
			else {
				SCALE = 1;
				Vector3 LOCAL_SCALE = transform.localScale;
				LOCAL_SCALE.y = SCALE;
				transform.localScale = LOCAL_SCALE;
				// Opening removes only this component and leaves the object at full height.
				Destroy(this);
			}
		}
		
		else if (TYPE == "CLOSE") {
			if (FRAME <= DURATION) {
				SCALE = 1 - FRAME / DURATION;
				Vector3 LOCAL_SCALE = transform.localScale;
				LOCAL_SCALE.y = SCALE;
				transform.localScale = LOCAL_SCALE;
			}
			
			else {
				SCALE = 0;
				Vector3 LOCAL_SCALE = transform.localScale;
				LOCAL_SCALE.y = SCALE;
				transform.localScale = LOCAL_SCALE;
				// Closing destroys the whole object, not just this component.
				Destroy(gameObject);
			}
		}
	}
}
