using System;
using UnityEngine;

/// <summary>
/// Finds the player's parts for the other scripts, dresses the car in the shop's lights and car,
/// and handles what the car touches: pickups and obstacles.
/// </summary>
[Serializable]
public class scr_Player : MonoBehaviour
{
	//Hide Variables
	[HideInInspector]
	public float COUNT;
	[HideInInspector]
	public GameObject NEW_EFFECT;
	[HideInInspector]
	public int i;
	[HideInInspector]
	public string HEADLIGHT_COLOR;

	//Fuctions
	public virtual void Start()
	{
		global.PLAYER_WIGGLE = transform.Find("WIGGLE").gameObject;
		global.PLAYER_TILT = global.PLAYER_WIGGLE.transform.Find("TILT").gameObject;
		global.PLAYER_MESH = global.PLAYER_TILT.transform.Find("MESH").gameObject;
		global.HEADLIGHTS_GLOW_LEFT = global.PLAYER_TILT.transform.Find("HEADLIGHTS_GLOW_LEFT").gameObject;
		global.HEADLIGHTS_GLOW_RIGHT = global.PLAYER_TILT.transform.Find("HEADLIGHTS_GLOW_RIGHT").gameObject;
		global.HEADLIGHTS_GROUND_LEFT = global.PLAYER_TILT.transform.Find("HEADLIGHTS_GROUND_LEFT").gameObject;
		global.HEADLIGHTS_GROUND_RIGHT = global.PLAYER_TILT.transform.Find("HEADLIGHTS_GROUND_RIGHT").gameObject;

		//Headlights: lights 0 to 6 are plain colours, 7 to 9 are animated by scr_Headlight_Animation
		if(global.SHOP_LIGHTS_SELECTED < 7)
		{
			HEADLIGHT_COLOR = new string[] {"White", "Blue", "Green", "Orange", "Purple", "Red", "Yellow"}[(int)global.SHOP_LIGHTS_SELECTED];
			global.HEADLIGHTS_GLOW_LEFT.renderer.material = (Material)Resources.Load("Materials/Headlights/mat_Headlights_Glow_" + HEADLIGHT_COLOR);
			global.HEADLIGHTS_GLOW_RIGHT.renderer.material = (Material)Resources.Load("Materials/Headlights/mat_Headlights_Glow_" + HEADLIGHT_COLOR);
			global.HEADLIGHTS_GROUND_LEFT.renderer.material = (Material)Resources.Load("Materials/Headlights/mat_Headlights_Ground_" + HEADLIGHT_COLOR);
			global.HEADLIGHTS_GROUND_RIGHT.renderer.material = (Material)Resources.Load("Materials/Headlights/mat_Headlights_Ground_" + HEADLIGHT_COLOR);
		}

		//Strobe Cars 14 and 16, as their wrecks in scr_Scrap
		if(global.SHOP_CARS_SELECTED + 1 == 14 || global.SHOP_CARS_SELECTED + 1 == 16)
		{
			global.PLAYER_MESH.renderer.material = (Material)Resources.Load("Materials/mat_Car_Strobe");
			global.PLAYER_MESH.AddComponent(typeof(scr_Car_Strobe));
		}
	}

	public virtual void OnCollisionEnter(Collision COLLISION)
	{
		scr_Prop PROP = (scr_Prop)COLLISION.gameObject.GetComponent(typeof(scr_Prop));

		//MONEY
		if(PROP != null && PROP.TYPE == "MONEY")
		{
			global.RUN_MONEY += 1;
			((TextMesh)global.MONEY_DISPLAY_TEXT.GetComponent(typeof(TextMesh))).text = global.RUN_MONEY.ToString();
			((TextMesh)global.MONEY_DISPLAY_TEXT.transform.GetChild(0).GetComponent(typeof(TextMesh))).text = global.RUN_MONEY.ToString();
			ADD_EFFECT("MONEY");
			// The two coin sources take turns, so quick coins do not cut each other off.
			if(i == 0)
			global.SOUND_MONEY.Play();
			else
			global.SOUND_MONEY2.Play();
			i = 1 - i;
			Destroy(COLLISION.gameObject);
		}
		//HEALTH
		else
		if(PROP != null && PROP.TYPE == "HEALTH")
		{
			if(global.HEALTH < 2)
			{
				global.HEALTH += 1;
				Destroy(global.HURT);
			}
			ADD_EFFECT("HEALTH");
			global.SOUND_HEALTH.Play();
			Destroy(COLLISION.gameObject);
		}
		//SHIELD
		else
		if(PROP != null && PROP.TYPE == "SHIELD")
		{
			ADD_EFFECT("SHIELD");
			((scr_Pickup_Effect)NEW_EFFECT.GetComponent(typeof(scr_Pickup_Effect))).COMPONENT = "AURA";
			global.SOUND_SHIELD.Play();
			// The music rises while the shield lasts; the effect puts it back.
			if(global.OPTIONS_MUSIC == true)
			global.SOUND_MUSIC.volume = 0.5f;
			Destroy(COLLISION.gameObject);
		}
		//OBSTACLES
		else
		if(COLLISION.gameObject.name == "Car" || COLLISION.gameObject.name == "Truck")
		{
			// A shield or god mode only wrecks the obstacle.
			if(global.SHIELD_TIMER > 0 || global.GOD_MODE == true)
			WRECK(COLLISION.gameObject);
			else
			{
				global.HEALTH -= 1;
				//Death
				if(global.HEALTH == 0)
				{
					DEATH(COLLISION.gameObject);
					return;
				}
				WRECK(COLLISION.gameObject);
				global.CAMERA.AddComponent(typeof(scr_Camera_Shake));
				//Hurt Smoke
				if(global.HEALTH == 1)
				{
					global.HURT = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Hurt", typeof(GameObject)), global.PLAYER_WIGGLE.transform.position, Quaternion.identity);
					global.HURT.transform.parent = global.PLAYER_WIGGLE.transform;
				}
			}
		}
	}

	/// <summary>
	/// The fatal hit: the car becomes a wreck that places the death view, a hit truck drives on,
	/// and the red mask, the skull and the death sequence start.
	/// </summary>
	public virtual void DEATH(GameObject OBSTACLE)
	{
		global.PAUSE = 4;
		if(OBSTACLE.name == "Truck")
		{
			global.HIT_TRUCK = OBSTACLE;
			global.HIT_TRUCK.rigidbody.velocity = new Vector3(0, 0, global.SPEED * 30);
		}
		else
		WRECK(OBSTACLE);
		global.PLAYER_EXPLOSION = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Player_Explosion", typeof(GameObject)), transform.position, Quaternion.identity);
		global.PLAYER = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Scrap_Player", typeof(GameObject)), transform.position, Quaternion.identity);
		global.PIVOT_DEATH = global.PLAYER.transform.Find("PIVOT_DEATH").gameObject;
		global.RED_MASK = ON_CAMERA("Prefabs/pfb_Red_Mask");
		global.RED_MASK.name = "RED_MASK";
		global.SKULL = ON_CAMERA("Prefabs/pfb_Skull");
		global.SOUND_DEATH.Play();
		global.SOUND_DEATH_EXPLOSION.Play();
		global.DEATH = ON_CAMERA("Prefabs/pfb_Death");
		Destroy(gameObject);
	}

	/// <summary>
	/// A prefab in front of the camera, where the exit dialog sits.
	/// </summary>
	public virtual GameObject ON_CAMERA(string PREFAB)
	{
		GameObject NEW_OBJECT = (GameObject)Instantiate(Resources.Load(PREFAB, typeof(GameObject)));
		NEW_OBJECT.transform.parent = global.CAMERA.transform;
		NEW_OBJECT.transform.localPosition = global.CAMERA.transform.Find("PIVOT_EXIT_CONFIRM").transform.localPosition;
		return NEW_OBJECT;
	}

	/// <summary>
	/// A pickup effect of TYPE on the car.
	/// </summary>
	public virtual void ADD_EFFECT(string TYPE)
	{
		NEW_EFFECT = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Pickup_Effect", typeof(GameObject)), global.PLAYER_WIGGLE.transform.position, Quaternion.identity);
		((scr_Pickup_Effect)NEW_EFFECT.GetComponent(typeof(scr_Pickup_Effect))).TYPE = TYPE;
		NEW_EFFECT.transform.parent = global.PLAYER_WIGGLE.transform;
	}

	/// <summary>
	/// Swaps an obstacle for its wreck, which rides on with the road, and an explosion.
	/// </summary>
	public virtual void WRECK(GameObject OBSTACLE)
	{
		GameObject SCRAP;
		if(OBSTACLE.name == "Truck")
		{
			SCRAP = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Scrap_Truck", typeof(GameObject)), OBSTACLE.transform.position, Quaternion.identity);
			global.SOUND_EXPLOSION2.Play();
		}
		else
		{
			SCRAP = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Scrap_Car", typeof(GameObject)), OBSTACLE.transform.position, Quaternion.identity);
			global.SOUND_EXPLOSION1.Play();
		}
		SCRAP.transform.parent = global.PROPS.transform;
		Instantiate(Resources.Load("Prefabs/pfb_Explosion", typeof(GameObject)), OBSTACLE.transform.position, Quaternion.identity);
		Destroy(OBSTACLE);
	}
}
