/*
 * While the game is not paused, the object's tint changes to one of seven colours about every
 * three frame-rate-scaled updates, never repeating the previous pick.
 */
using UnityEngine;

[System.Serializable]
public class scr_Car_Strobe : MonoBehaviour
{
	public float  FRAME;
	public float  RANDOM;
	public float  LAST_RANDOM;
	public virtual void  Update (){
		if (global.PAUSE >= 0) {
			FRAME += global.FPS_RATIO;
			// FRAME is reset to 0 rather than reduced by 3, so any extra time past 3 is dropped.
			if (FRAME >= 3) {
				// RANDOM and LAST_RANDOM both start at 0, so the first pick always draws at least
				// once.
				while (RANDOM == LAST_RANDOM)
					RANDOM = Mathf.Ceil(Random.value * 7);
				LAST_RANDOM = RANDOM;
				if (RANDOM == 1)
					transform.renderer.material.SetColor("_TintColor", new Color(1,1,1,1));
				
				if (RANDOM == 2)
					transform.renderer.material.SetColor("_TintColor", new Color(1,0.2f,0.2f,1));
				
				if (RANDOM == 3)
					transform.renderer.material.SetColor("_TintColor", new Color(0.2f,1,0.2f,1));
				
				if (RANDOM == 4)
					transform.renderer.material.SetColor("_TintColor", new Color(0.2f,0.2f,1,1));
				
				if (RANDOM == 5)
					transform.renderer.material.SetColor("_TintColor", new Color(1,1,0.2f,1));
				
				if (RANDOM == 6)
					transform.renderer.material.SetColor("_TintColor", new Color(1,0.2f,1,1));
				
				if (RANDOM == 7)
					transform.renderer.material.SetColor("_TintColor", new Color(0.2f,1,1,1));
				
				FRAME = 0;
			}
		}
	}
}
