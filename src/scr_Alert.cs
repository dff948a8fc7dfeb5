/*
 * Drives one warning for an incoming object. Start claims a free lane at random and moves the
 * parent there. While PAUSE is 0, Update counts frames, blinks the tint, and at FLASH_DURATION
 * spawns the prop named by TYPE under global.PROPS and frees the lane. At FLASH_DURATION +
 * EXTRA_DURATION it destroys the parent. HOLD delays the count, PAUSE -1 blinks without advancing,
 * and PAUSE 4 destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class scr_Alert : MonoBehaviour {
	[HideInInspector]public float COUNT = 0;
	[HideInInspector]public float PAUSE_COUNT = 0;
	[HideInInspector]public string TYPE;
	[HideInInspector]public float LANE;
	[HideInInspector]public GameObject NEW_OBJECT;
	[HideInInspector]public float EXTRA_DURATION = 0;
	[HideInInspector]public float FLASH_DURATION = 0;
	[HideInInspector]public float FLASH_SPEED = 0; //lower is faster
	[HideInInspector]public bool SPAWNED = false;
	[HideInInspector]public float HOLD = 0;
	[HideInInspector]public float CHECK_A;
	[HideInInspector]public float CHECK_B;
	[HideInInspector]public string CHECK_A_TYPE = "";
	[HideInInspector]public string CHECK_B_TYPE = "";

	/// <summary>
	/// Takes a free lane at random and moves the alert there; with all three lanes taken the alert
	/// is dropped.
	/// </summary>
	void Start () {
		FLASH_DURATION = 30;
		EXTRA_DURATION = 15;
		FLASH_SPEED = 6;
		if (global.LANE1 && global.LANE2 && global.LANE3) {
			Destroy(transform.parent.gameObject);
			return;
		}
		// LANE starts at 0, which forces at least one draw. Random.value can return exactly 0,
		// giving Ceil 0, which simply loops again; otherwise the draw is 1 to 3, repeated until it
		// lands on a lane whose flag is clear.
		while (LANE == 0 || (LANE == 1 && global.LANE1) || (LANE == 2 && global.LANE2) || (LANE == 3 && global.LANE3)) {
			LANE = Mathf.Ceil(Random.value * 3);
		}
		if (LANE == 1) {
			global.LANE1 = true;
		}
		else if (LANE == 2) {
			global.LANE2 = true;
		}
		else {
			global.LANE3 = true;
		}
		// Lanes 1 to 3 sit at x -25, 0 and 25.
		Vector3 POSITION = transform.parent.position;
		POSITION.x = (LANE - 2) * 25;
		transform.parent.position = POSITION;
	}

	void Update () {
		//If game not paused
		if (global.PAUSE == 0) { //running
			// HOLD runs down first. COUNT, the lane timer and the blink only advance after HOLD
			// reaches 0 or below.
			if (HOLD > 0) {
				HOLD -= 1 * global.FPS_RATIO;
			}
			else {
				COUNT += 1 * global.FPS_RATIO;

				//Lane timer
				if (LANE == 1) {
					global.LANE1_TIMER = COUNT;
				}
				else if (LANE == 2) {
					global.LANE2_TIMER = COUNT;
				}
				else if (LANE == 3) {
					global.LANE3_TIMER = COUNT;
				}

				//Alpha
				if (!(COUNT >= (FLASH_DURATION + EXTRA_DURATION))) {
					// With FLASH_SPEED 6, a rounded COUNT mod 6 of 0 to 2 hides the tint and 3 to
					// 5 shows it, at an alpha rising with COUNT. For example, COUNT 33 gives 33 %
					// 6 = 3, so it shows at 33/45*0.5 ≈ 0.37.
					if (Mathf.Round(COUNT) % FLASH_SPEED < FLASH_SPEED/2) {
						GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
					}
					else {
						GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, COUNT/(FLASH_DURATION+EXTRA_DURATION)*0.5f));
					}
				}

				//Feed in paramaters
				if (COUNT >= FLASH_DURATION && SPAWNED == false) {
					//Import object
					if (TYPE == "OBSTACLE") {
						// Props appear at z -140 on this alert's x. scr_Prop receives LANE-2,
						// which is -1, 0 or 1.
						NEW_OBJECT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Obst_Car",typeof(GameObject)), new Vector3(transform.position.x, 5, -140),Quaternion.identity);
						NEW_OBJECT.name = "Car";
						NEW_OBJECT.GetComponent<scr_Prop>().LANE = LANE-2;
					}
					else if (TYPE == "TRUCK") {
						NEW_OBJECT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Obst_Truck",typeof(GameObject)), new Vector3(transform.position.x, 13.3f, -140),Quaternion.identity);
						NEW_OBJECT.name = "Truck";
						NEW_OBJECT.GetComponent<scr_Prop>().LANE = LANE-2;
					}
					else if (TYPE == "HEALTH") {
						NEW_OBJECT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Pickup_Health",typeof(GameObject)), new Vector3(transform.position.x, 0, -140),Quaternion.identity);
						NEW_OBJECT.GetComponent<scr_Prop>().LANE = LANE-2;
					}
					else if (TYPE == "SHIELD") {
						NEW_OBJECT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Pickup_Shield",typeof(GameObject)), new Vector3(transform.position.x, 0, -140),Quaternion.identity);
						NEW_OBJECT.GetComponent<scr_Prop>().LANE = LANE-2;
					}
					else if (TYPE == "MONEY") {
						NEW_OBJECT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Pickup_Money",typeof(GameObject)), new Vector3(transform.position.x, 0, -140),Quaternion.identity);
						NEW_OBJECT.GetComponent<scr_Prop>().LANE = LANE-2;
					}

					NEW_OBJECT.transform.parent = global.PROPS.transform;

					//Set Lane to false
					if (LANE == 1) {
						// The lane is released at spawn, so another alert can claim it during the
						// remaining EXTRA_DURATION frames.
						global.LANE1 = false;
					}
					if (LANE == 2) {
						global.LANE2 = false;
					}
					if (LANE == 3) {
						global.LANE3 = false;
					}

					// SPAWNED limits the spawn block to one run per alert.
					SPAWNED = true;	
				}
				//Kill
				if (COUNT >= FLASH_DURATION + EXTRA_DURATION) {
					// This object is a child of the parent, so destroying the parent removes it
					// too.
					Destroy(transform.parent.gameObject);
				}
			}
		}
		//Else if game paused
		else if (global.PAUSE == -1) {
			// Paused blinking runs on its own TIME-based counter, so it keeps blinking while COUNT
			// stays frozen. Its alpha divides COUNT by 30 rather than 45.
			PAUSE_COUNT += global.TIME*30;
			if (Mathf.Round(PAUSE_COUNT) % FLASH_SPEED < FLASH_SPEED/2) {
				GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
			}
			else {
				GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, COUNT/FLASH_DURATION*0.5f));
			}
		}
		//Destroy
		else if (global.PAUSE == 4) {
			// Only this object is destroyed; the parent stays.
			Destroy(gameObject);
		}
	}
}
