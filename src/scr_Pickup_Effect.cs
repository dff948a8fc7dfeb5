/*
 * Plays one of three timed glows on the player's car, chosen by TYPE, which must be set before
 * Start runs. For a shield, Start fills the shared global.SHIELD_TIMER and hangs a timer bar on
 * PLAYER_WIGGLE. Update then counts that timer down, flashes the aura, fader and whoosh tints near
 * the end, and finally restores the tints and music volume and destroys the bar and itself. Health
 * and money glows fade their alpha from 0.5 to 0 and are then destroyed. Nothing advances while
 * global.PAUSE is nonzero.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_Pickup_Effect : MonoBehaviour
{
	//Hide Variables
	[HideInInspector]
	public Color SHIELD_COLOR = new Color(0,0.5843f,1,0.25f);
	[HideInInspector]
	public Color HEALTH_COLOR = new Color(0,1,0.047f,0);
	[HideInInspector]
	public Color MONEY_COLOR = new Color(1,1,0,0);
	[HideInInspector]
	public float COUNT;
	[HideInInspector]
	public float SHIELD_FLASH_DURATION;
	[HideInInspector]
	public float SHIELD_FLASH_SPEED;
	[HideInInspector]
	public float SHIELD_MERCY;
	[HideInInspector]
	public float SHIELD_DURATION;
	[HideInInspector]
	public float HEALTH_DURATION;
	[HideInInspector]
	public float MONEY_DURATION;
	[HideInInspector]
	public GameObject SHIELD_TIMER;
	[HideInInspector]
	public float TIMER_UV_OFFSET;

	//Access Variables
	public string TYPE;
	public string COMPONENT;

	//Fuctions
	public virtual void Start()
	{
		//SHIELD
		if(TYPE == "SHIELD")
		{
			// Shield timeline in timer units: 500 steady, then 80 flashing, and the last 15 of
			// those invisible, for a total of 580 units.
			SHIELD_FLASH_DURATION = 80;
			SHIELD_FLASH_SPEED = 4;
			SHIELD_DURATION = 500;
			SHIELD_MERCY = 15;
			// scr_Player treats any value above zero as protection, and a new shield pickup sets
			// it back to the full 580.
			global.SHIELD_TIMER = SHIELD_DURATION + SHIELD_FLASH_DURATION;
			transform.GetChild(0).renderer.material.SetColor("_TintColor", SHIELD_COLOR);
			// The bar is kept in a field so Update can slide its texture and destroy it.
			SHIELD_TIMER = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Timer", typeof(GameObject)));
			Vector3 TIMER_POSITION = SHIELD_TIMER.transform.position;
			// Only x follows the car. y and z stay at the prefab's own position before the bar is
			// parented.
			TIMER_POSITION.x = global.PLAYER_WIGGLE.transform.position.x;
			SHIELD_TIMER.transform.position = TIMER_POSITION;
			SHIELD_TIMER.transform.parent = global.PLAYER_WIGGLE.transform;
		}
		//HEALTH
		else
		if(TYPE == "HEALTH")
		{
			// Counted in FPS_RATIO steps, not in timer units.
			HEALTH_DURATION = 35;
			transform.GetChild(0).renderer.material.SetColor("_TintColor", HEALTH_COLOR);
		}
		//MONEY
		else
		if(TYPE == "MONEY")
		{
			MONEY_DURATION = 16;
			transform.GetChild(0).renderer.material.SetColor("_TintColor", MONEY_COLOR);
		}
	}

	public virtual void Update()
	{
		if(global.PAUSE == 0)
		{
			//SHIELD
			if(TYPE == "SHIELD")
			{
				global.SHIELD_TIMER -= global.TIME * 30;
				// Expiry puts back the plain grey whoosh, the normal music volume and a clear
				// fader.
				if(global.SHIELD_TIMER <= 0)
				{
					//Remove FX
					global.WHOOSH.transform.GetChild(0).transform.renderer.material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.19f));
					global.WHOOSH.transform.GetChild(1).transform.renderer.material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.19f));

					//Default Music
					if(global.OPTIONS_MUSIC == true)
					global.SOUND_MUSIC.volume = 0.3f;

					//Clear Fader
					global.FADER.renderer.material.SetColor("_TintColor", new Color(0,0,0,0));

					//Reset
					global.SHIELD_TIMER = 0;
					GameObject.Destroy(SHIELD_TIMER);
					GameObject.Destroy(gameObject);
				}
				else
				if(global.SHIELD_TIMER < SHIELD_MERCY)
				{
					SHIELD_COLOR = new Color(0,0.5843f,1,0);
					transform.GetChild(0).renderer.material.SetColor("_TintColor", SHIELD_COLOR);
				}
				else
				if(global.SHIELD_TIMER < (SHIELD_FLASH_DURATION + SHIELD_MERCY))
				{
					// Blinks two units off, two on. Timer 93.4 rounds to 93, and 93 % 4 = 1 < 2
					// gives off. Timer 90.6 rounds to 91, and 91 % 4 = 3 gives on.
					if(Mathf.Round(global.SHIELD_TIMER) % SHIELD_FLASH_SPEED < SHIELD_FLASH_SPEED / 2)
					{
						SHIELD_COLOR = new Color(0,0.5843f,1,0);
						global.FADER.renderer.material.SetColor("_TintColor", new Color(0,0.313f,1,0));
						global.WHOOSH.transform.GetChild(0).transform.renderer.material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.19f));
						global.WHOOSH.transform.GetChild(1).transform.renderer.material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.19f));
					}
					else
					{
						SHIELD_COLOR = new Color(0,0.5843f,1,0.25f);
						// The fader fades with the flash time left. At timer 55, (55 - 15) / 80 =
						// 0.5, so alpha is 0.075. At exactly 15 it is cleared.
						if((global.SHIELD_TIMER - SHIELD_MERCY) > 0)
						global.FADER.renderer.material.SetColor("_TintColor", new Color(0,0.313f,1,0.15f * ((global.SHIELD_TIMER - SHIELD_MERCY) / SHIELD_FLASH_DURATION)));
						else
						global.FADER.renderer.material.SetColor("_TintColor", new Color(0,0.313f,1,0));
						global.WHOOSH.transform.GetChild(0).transform.renderer.material.SetColor("_TintColor", new Color(0,0.78f,1,0.19f));
						global.WHOOSH.transform.GetChild(1).transform.renderer.material.SetColor("_TintColor", new Color(0,0.78f,1,0.19f));
					}
					//Shield Aura Component
					if(COMPONENT == "AURA")
					transform.GetChild(0).renderer.material.SetColor("_TintColor", SHIELD_COLOR);
				}
				// Offset runs from 0 at a full 580 to 0.5 at empty. At timer 290 it is 0.5 - 0.25
				// = 0.25.
				TIMER_UV_OFFSET = 0.5f - ((global.SHIELD_TIMER / (SHIELD_DURATION + SHIELD_FLASH_DURATION)) / 2);
				SHIELD_TIMER.transform.GetChild(0).renderer.material.SetTextureOffset("_MainTex", new Vector2(TIMER_UV_OFFSET,0));
				// The bar's alpha follows the aura's, so it flashes and vanishes with it.
				SHIELD_TIMER.transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(1,1,1,SHIELD_COLOR.a));
			}
			//HEALTH
			else
			if(TYPE == "HEALTH")
			{
				COUNT += global.FPS_RATIO;
				if(COUNT < HEALTH_DURATION)
				{
					// At COUNT 17.5, alpha is 0.5 - 0.25 = 0.25, reaching 0 at COUNT 35.
					HEALTH_COLOR.a = 0.5f - ((COUNT / HEALTH_DURATION) / 2);
					transform.GetChild(0).renderer.material.SetColor("_TintColor", HEALTH_COLOR);
				}
				else
				GameObject.Destroy(gameObject);
			}
			//MONEY
			else
			if(TYPE == "MONEY")
			{
				COUNT += global.FPS_RATIO;
				if(COUNT < MONEY_DURATION)
				{
					// Same fade over 16 steps. At COUNT 8, alpha is 0.25.
					MONEY_COLOR.a = 0.5f - ((COUNT / MONEY_DURATION) / 2);
					transform.GetChild(0).renderer.material.SetColor("_TintColor", MONEY_COLOR);
				}
				else
				GameObject.Destroy(gameObject);
			}
		}
	}
}
