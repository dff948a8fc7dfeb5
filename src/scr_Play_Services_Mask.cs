/*
 * Shows a brief overlay at the camera's exit-confirm pivot and sets global.PAUSE to 64 for DELAY
 * frames: 16 if the object is named for the short mask, 50 otherwise. It then destroys itself. On
 * destruction it shows the banner ad unless ads are removed, and restores the pause value saved in
 * Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_Play_Services_Mask : MonoBehaviour
{
	//Hide Variables
	public float LAST_PAUSE;
	public float FRAME;
	public float DELAY;

	//Fuctions
	public virtual void Awake()
	{
		//IF SHORT
		if(name == "PLAY_SERVICES_MASK_SHORT")
		DELAY = 16;
		//IF LONG
		else
		DELAY = 50;
		transform.parent = global.CAMERA.transform;
		transform.localPosition = global.CAMERA.transform.Find("PIVOT_EXIT_CONFIRM").transform.localPosition;
		transform.eulerAngles = global.CAMERA.transform.Find("PIVOT_EXIT_CONFIRM").transform.eulerAngles;
		LAST_PAUSE = global.PAUSE;
		global.PAUSE = 64;
	}

	public virtual void OnDestroy()
	{
		//Show Ad
		if(global.REMOVE_ADS == false)
		{
			((scr_Ad_Controller)global.AD.GetComponent(typeof(scr_Ad_Controller))).SHOW_BANNER();
			global.AD_SHOWING = true;
		}
		global.PAUSE = (int)LAST_PAUSE;
	}

	public virtual void Update()
	{
		// Counts frames, not time.
		FRAME++;
		if(FRAME >= DELAY)
		GameObject.Destroy(gameObject);
	}
}
