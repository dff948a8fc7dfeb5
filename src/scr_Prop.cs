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
		//Move toward the player
		if(global.PAUSE == 0)
		{
			Vector3 POSITION = transform.position;
			POSITION.z += (global.SPEED + LOCAL_SPEED) * global.FRAME_SPEED * global.FPS_RATIO;
			// Road pieces loop back by the five pieces' length; other props are gone once past.
			if(LOOP == true && POSITION.z > 1260)
			{
				POSITION.z -= 1400;
				//Tunnel length counts down by looped road pieces
				if(global.TUNNEL_STATE == "ACTIVE")
				{
					global.TUNNEL_COUNT -= 1;
					if(global.TUNNEL_COUNT == 0)
					{
						global.TUNNEL_STATE = "INACTIVE";
						global.TUNNEL_LERP_STATE = "ENDING";
						global.SOUND_TUNNEL.Stop();
					}
				}
			}
			else if(LOOP == false && POSITION.z > 1400)
			Destroy(gameObject);
			transform.position = POSITION;
		}

		//Player Lane whoosh
		if(global.PAUSE >= 0 && WHOOSHABLE == true && CAUSED_WHOOSH == false && global.LANE != LANE)
		if(transform.position.z >= -80 && global.OPTIONS_GRAPHICS == true)
		{
			// Whoosh strength is random between 1.5 and 3.
			((scr_Camera_Whoosh)global.CAM_WHOOSH.AddComponent(typeof(scr_Camera_Whoosh))).PUSH = UnityEngine.Random.value * 1.5f + 1.5f;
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
