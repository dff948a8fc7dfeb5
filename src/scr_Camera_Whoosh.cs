/*
 * Gives the camera rig in global.CAM_WHOOSH a horizontal jolt, then lets it swing back and forth
 * and settle at x 0. While PUSH lasts, WHOOSH grows by one each update and sets the world x. After
 * that, a shrinking friction factor scales a spring-like offset applied to local x. Once friction
 * is spent, or graphics options are off, the component removes itself.
 */
using UnityEngine;

[System.Serializable]
public class scr_Camera_Whoosh : MonoBehaviour
{
	public float  WHOOSH;
	public float  WHOOSH_MOMENTUM;
	public float  WHOOSH_FRICTION;
	public float  PUSH;
	public virtual void  Start (){
		WHOOSH_FRICTION = 1;
		WHOOSH_MOMENTUM = 0;
		WHOOSH = 0;
	}
	
	public virtual void  Update (){
		if (global.PAUSE >= 0) {
			if (global.OPTIONS_GRAPHICS == true) {
				// WHOOSH rises by a whole unit per update, not scaled by FPS_RATIO, so the swing's
				// size depends on frame rate.
				if (PUSH > 0) {
					WHOOSH++;
					Vector3 PUSH_POSITION = global.CAM_WHOOSH.transform.position;
					PUSH_POSITION.x = WHOOSH;
					global.CAM_WHOOSH.transform.position = PUSH_POSITION;
					PUSH -= global.FPS_RATIO;
				}
				
				else if (WHOOSH_FRICTION > 0.1f) {
					WHOOSH += WHOOSH_MOMENTUM;
					//DRAG
					WHOOSH_FRICTION *= Mathf.Pow(0.8f, global.FPS_RATIO);
					WHOOSH_FRICTION -= 0.01f * global.FPS_RATIO;
					//DRAG
					//MOMENTUM
					if (WHOOSH > 0)
						WHOOSH_MOMENTUM--;
					
					else if (WHOOSH < 0)
						WHOOSH_MOMENTUM++;
					//MOMENTUM
					float WHOOSH_POSITION = WHOOSH * WHOOSH_FRICTION;
					Vector3 LOCAL_POSITION = global.CAM_WHOOSH.transform.localPosition;
					LOCAL_POSITION.x = WHOOSH_POSITION;
					global.CAM_WHOOSH.transform.localPosition = LOCAL_POSITION;
				}
				
				else {
					Vector3 LOCAL_POSITION = global.CAM_WHOOSH.transform.localPosition;
					LOCAL_POSITION.x = 0;
					global.CAM_WHOOSH.transform.localPosition = LOCAL_POSITION;
					Destroy(this);
				}
			}
			
			else
				Destroy(this);
		}
	}
}
