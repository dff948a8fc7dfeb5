/*
 * Destroys a particle system's parent object once @global.TIME, added up while @global.PAUSE is
 * zero or above, reaches the system's duration.
 */
using UnityEngine;
using System;

[System.Serializable]
public  class scr_Particle_Destroy : MonoBehaviour
{
	[HideInInspector]
	public  float COUNT;
	[HideInInspector]
	public  float DURATION;
	
	public  void  Start (){
		COUNT = 0;
		DURATION = ((ParticleSystem)GetComponent(typeof(ParticleSystem))).duration;
	}
	
	public  void  Update (){
		if (@global.PAUSE >= 0) {
			COUNT += @global.TIME;
			if (COUNT >= DURATION) Destroy(transform.parent.gameObject);
		}
	}
	
	public  void  Main (){}
}
