/*
 * Drives what scrolls into view during a run while the game is unpaused, and places every spawned
 * object under global.PROPS. Each frame it adds time-scaled amounts to two counters, one for
 * scenery props and one for obstacle alerts; when a counter passes its random target it resets and
 * one item may spawn. Tunnels start by a small chance each frame. Money, shield and health pickups
 * use wait timers that UPDATE_WAIT refills. Start seeds those timers, and Update then counts them
 * down.
 */
using UnityEngine;

[System.Serializable]
public class scr_Spawner : MonoBehaviour {
	[HideInInspector]
	public float PROP_COUNT;
	[HideInInspector]
	public float PROP_COUNT_TARGET;
	[HideInInspector]
	public float OBST_COUNT;
	[HideInInspector]
	public float OBST_COUNT_TARGET;
	[HideInInspector]
	public float RANDOM;
	[HideInInspector]
	public GameObject ALERT;
	[HideInInspector]
	public float MONEY_WAIT;
	[HideInInspector]
	public float SHIELD_WAIT;
	[HideInInspector]
	public float HEALTH_WAIT;
	
	/// <summary>
	/// The first prop and the first obstacle check wait only until their counters pass 50. Later
	/// targets are drawn at random in Update.
	/// </summary>
	public scr_Spawner() {
		PROP_COUNT_TARGET = 50;
		OBST_COUNT_TARGET = 50;
	}
	
	public virtual void Start() {
		UPDATE_WAIT("MONEY");
		UPDATE_WAIT("SHIELD");
		UPDATE_WAIT("HEALTH");
	}
	
	public virtual void Update() {
		if (global.PAUSE == 0) {
			// Time-based pacing: at 30 fps TIME is about 0.033, so the counter gains about 24 per
			// frame. A target of 80 is then passed on the fourth frame.
			PROP_COUNT += global.TIME * 720;
			if (PROP_COUNT > PROP_COUNT_TARGET) {
				PROP_COUNT = 0;
				// The next target lies between 50 and 100, minus DIFFICULTY. A higher difficulty
				// shortens the gap between props.
				PROP_COUNT_TARGET = Random.value * 50 + 50 - global.DIFFICULTY;
				RANDOM = Random.value * 100;
				GameObject TEMP = null;
				// RANDOM lies in 0 to 100 and picks a prop by band: overpass, underpass, building
				// and factory each take 10, construction takes 3 and billboard 7. The pipe takes
				// 50 to 60. At 60 or above, no prop spawns for this cycle.
				if (RANDOM < 10) {
					TEMP = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Prop_Overpass", typeof(GameObject)));
					((scr_Prop)TEMP.GetComponent(typeof(scr_Prop))).TYPE = "OVERPASS";
					TEMP.transform.parent = global.PROPS.transform;
				} else if (RANDOM < 20) {
					TEMP = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Prop_Underpass", typeof(GameObject)));
					((scr_Prop)TEMP.GetComponent(typeof(scr_Prop))).TYPE = "UNDERPASS";
					TEMP.transform.parent = global.PROPS.transform;
				} else if (RANDOM < 30) {
					TEMP = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Prop_Building", typeof(GameObject)));
					((scr_Prop)TEMP.GetComponent(typeof(scr_Prop))).TYPE = "BUILDING";
					TEMP.transform.parent = global.PROPS.transform;
				} else if (RANDOM < 40) {
					TEMP = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Prop_Factory", typeof(GameObject)));
					((scr_Prop)TEMP.GetComponent(typeof(scr_Prop))).TYPE = "FACTORY";
					TEMP.transform.parent = global.PROPS.transform;
				} else if (RANDOM < 43) {
					TEMP = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Prop_Construction", typeof(GameObject)));
					((scr_Prop)TEMP.GetComponent(typeof(scr_Prop))).TYPE = "CONSTRUCTION";
					TEMP.transform.parent = global.PROPS.transform;
				} else if (RANDOM < 50) {
					TEMP = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Prop_Billboard", typeof(GameObject)));
					((scr_Prop)TEMP.GetComponent(typeof(scr_Prop))).TYPE = "BILLBOARD";
					TEMP.transform.parent = global.PROPS.transform;
				} else if (RANDOM < 60 && global.OPTIONS_GRAPHICS == true) {
					TEMP = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Prop_Pipe", typeof(GameObject)));
					((scr_Prop)TEMP.GetComponent(typeof(scr_Prop))).TYPE = "PIPE";
					TEMP.transform.parent = global.PROPS.transform;
				}
			}
		
			// A tunnel may start only while none is running and the count is zero. Each frame
			// there is a 0.08% chance, which is about one tunnel per 42 seconds at 30 fps.
			if (global.TUNNEL_COUNT == 0 && global.TUNNEL_STATE == "INACTIVE") {
				RANDOM = Random.value;
				if (RANDOM < 0.0008f) {
					// The tunnel count is a whole number from 4 to 16.
					global.TUNNEL_COUNT = Mathf.Round(Random.value * 12) + 4;
					global.TUNNEL_LERP_STATE = "STARTING";
					global.TUNNEL_STATE = "ACTIVE";
					global.SOUND_TUNNEL.Play();
				}
			}
			
			// Obstacles spawn only once SCORE passes SPAWN_SAFE_TIME. At 30 fps the counter gains
			// about 6.7 per frame, so a target of 300 takes 45 frames, or 1.5 seconds.
			if (global.SCORE > global.SPAWN_SAFE_TIME) {
				OBST_COUNT += global.TIME * 200;
				if (OBST_COUNT > OBST_COUNT_TARGET) {
					OBST_COUNT = 0;
					OBST_COUNT_TARGET = Random.value * 200 + 200 - global.DIFFICULTY;
					ALERT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Alert", typeof(GameObject)));
					RANDOM = Random.value;
					// The scr_Alert sits on the first child of the alert prefab. It is marked as
					// an obstacle with 85% chance and as a truck otherwise.
					if (RANDOM < 0.85f) ((scr_Alert)ALERT.transform.GetChild(0).GetComponent(typeof(scr_Alert))).TYPE = "OBSTACLE";
					else ((scr_Alert)ALERT.transform.GetChild(0).GetComponent(typeof(scr_Alert))).TYPE = "TRUCK";
					ALERT.transform.parent = global.PROPS.transform;
				}
			}
			
			 // POWERUP SPAWNING
			MONEY_WAIT -= global.FPS_RATIO;
			// Waits count down by FPS_RATIO, which is one per frame at 30 fps. This makes them
			// frame counts at 30 fps. Money counts down always, shield only after the safe time,
			// and health only then and while HEALTH is below 2.
			if (global.SCORE > global.SPAWN_SAFE_TIME) {
				SHIELD_WAIT -= global.FPS_RATIO;
				if (global.HEALTH < 2) HEALTH_WAIT -= global.FPS_RATIO;
			}
			
			if (MONEY_WAIT <= 0) {
				UPDATE_WAIT("MONEY");
				ALERT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Alert", typeof(GameObject)));
				((scr_Alert)ALERT.transform.GetChild(0).GetComponent(typeof(scr_Alert))).TYPE = "MONEY";
				ALERT.transform.parent = global.PROPS.transform;
			}
			
			// No shield spawns while SHIELD_TIMER is not zero, but its wait keeps running below
			// zero. A shield therefore appears on the first frame the timer is back at zero.
			if (global.SCORE > global.SPAWN_SAFE_TIME && global.SHIELD_TIMER == 0) {
				if (SHIELD_WAIT <= 0) {
					UPDATE_WAIT("SHIELD");
					ALERT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Alert", typeof(GameObject)));
					((scr_Alert)ALERT.transform.GetChild(0).GetComponent(typeof(scr_Alert))).TYPE = "SHIELD";
					ALERT.transform.parent = global.PROPS.transform;
				}
				
				if (HEALTH_WAIT <= 0 && global.HEALTH < 2) {
					UPDATE_WAIT("HEALTH");
					ALERT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Alert", typeof(GameObject)));
					((scr_Alert)ALERT.transform.GetChild(0).GetComponent(typeof(scr_Alert))).TYPE = "HEALTH";
					ALERT.transform.parent = global.PROPS.transform;
				}
			}
		}
	}
	
	/// <summary>
	/// Refills one wait. Money waits 0 to 100, or 0 to 30 while a tunnel is active. Shield waits
	/// 600 to 1700 (20 to 57 seconds at 30 fps), and health waits 100 to 400. An unknown TYPE
	/// changes nothing.
	/// </summary>
	public virtual void UPDATE_WAIT(string TYPE) {
		if (TYPE == "MONEY") {
			if (global.TUNNEL_STATE != "ACTIVE") MONEY_WAIT = Random.value * 100;
			else MONEY_WAIT = Random.value * 30;
		} else if (TYPE == "SHIELD") {
			SHIELD_WAIT = Random.value * 1100 + 600;
		} else if (TYPE == "HEALTH") {
			HEALTH_WAIT = Random.value * 300 + 100;
		}
	}
}
