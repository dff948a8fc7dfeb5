using System;
using UnityEngine;

/// <summary>
/// A road prop that can start a camera whoosh once as it passes in another lane.
/// </summary>
[Serializable]
public class scr_Prop : MonoBehaviour
{
	//Hide Variables
	[HideInInspector]
	public float RANDOM;
	[HideInInspector]
	public float LANE;
	[HideInInspector]
	public GameObject NEW_TUNNEL;
	[HideInInspector]
	public float TUNNEL_FIX_COUNT;
	[HideInInspector]
	public AudioSource AUDIO;
	[HideInInspector]
	public bool WHOOSHABLE;
	[HideInInspector]
	public bool CAUSED_WHOOSH;

	//Access Variables
	public float LOCAL_SPEED;
	public bool LOOP = true;
	public string TYPE;
	
	//Fuctions
	public virtual void Update()
	{
		bool LOCAL_BOOL_TRUE = true;	//Compiler Fix

		//Player Lane whoosh
		if(global.PAUSE >= 0 && WHOOSHABLE == LOCAL_BOOL_TRUE && CAUSED_WHOOSH == false && global.LANE != LANE)
		if(transform.position.z >= -80 && global.OPTIONS_GRAPHICS == LOCAL_BOOL_TRUE)
		{
			// Whoosh strength is random between 1.5 and 3.
			global.CAM_WHOOSH.AddComponent(typeof(scr_Camera_Whoosh));
			((scr_Camera_Whoosh)global.CAM_WHOOSH.GetComponent(typeof(scr_Camera_Whoosh))).PUSH = UnityEngine.Random.value * 1.5f + 1.5f;
			// Both flags are set so one prop triggers at most one whoosh.
			CAUSED_WHOOSH = true;
			WHOOSHABLE = false;
		}
	}
	
	public virtual void OnCollisionEnter(Collision COLLISION)
	{
		//OBSTRUCTION
		if(COLLISION.collider.tag == "PROP")
		{
			// On hitting another prop, that prop is removed and this one loses its rigidbody so it
			// stops reacting to physics.
			Destroy(COLLISION.gameObject);
			Destroy(rigidbody);
		}
	}
}
