/*
 * Cross-fades two light tints: COUNT climbs to SIREN_SPEED and wraps to 0, ALPHA2 = |COUNT -
 * SIREN_SPEED/2|/(SIREN_SPEED/2) goes 1, 0, 1, and ALPHA1 mirrors it; with SIREN_SPEED 10, COUNT 0
 * gives ALPHA1 0 and ALPHA2 1, and COUNT 5 gives 1 and 0.
 */
using UnityEngine;

[System.Serializable]
public class scr_Siren : MonoBehaviour
{
	public GameObject LIGHT1;
	[HideInInspector]public Color COLOR1 = new Color(1,0,0,0.5f);
	public GameObject LIGHT2;
	[HideInInspector]public Color COLOR2 = new Color(0,0,1,0.5f);
	[HideInInspector]public float ALPHA1;
	[HideInInspector]public float ALPHA2;
	[HideInInspector]public float COUNT;
	public float SIREN_SPEED;

	public virtual void Start ()
	{
		COLOR1 = new Color(0.5f,0.5f,0.5f,1);
		COLOR2 = new Color(0.5f,0.5f,0.5f,0);
	}

	public virtual void Update ()
	{
		if(global.PAUSE>=0)
		{
			ALPHA1 = Mathf.Abs(Mathf.Abs(COUNT-SIREN_SPEED/2)/(SIREN_SPEED/2)-1);
			ALPHA2 = Mathf.Abs(COUNT-SIREN_SPEED/2)/(SIREN_SPEED/2);
			COLOR1 = new Color(0.5f,0.5f,0.5f,ALPHA1);
			COLOR2 = new Color(0.5f,0.5f,0.5f,ALPHA2);
			LIGHT1.renderer.material.SetColor("_TintColor",COLOR1/1.5f);
			LIGHT2.renderer.material.SetColor("_TintColor",COLOR2/1.5f);
			COUNT += global.FRAME_SPEED*global.FPS_RATIO;
			if(COUNT>=SIREN_SPEED)
			{
				COUNT = 0;
			}
		}
	}


}
