/*
 * Breaks a wreck into flying pieces. Start takes the first 8 children for a car or 10 for a truck
 * or player, and gives each a random spin, drift and texture tiling. Update applies these every
 * frame, scaled by FRAME_SPEED times FPS_RATIO, with a growing downward pull. Pieces move while
 * PAUSE is 0 or 4, the value scr_Player sets on death.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_Scrap : MonoBehaviour
{
	//Hide Variables
	[HideInInspector]
	public GameObject[] SCRAP;
	[HideInInspector]
	public float[] ROTATION_X;
	[HideInInspector]
	public float[] ROTATION_Y;
	[HideInInspector]
	public float[] ROTATION_Z;
	[HideInInspector]
	public float[] TRANSLATE_X;
	[HideInInspector]
	public float[] TRANSLATE_Y;
	[HideInInspector]
	public float[] TRANSLATE_Z;
	[HideInInspector]
	public float SCRAP_COUNT;
	[HideInInspector]
	public float GRAVITY_PULL;
	
	//Access Variables
	public string TYPE;
	public float GRAVITY;
	
	//Fuctions
	public virtual void Start()
	{
		// Any other TYPE leaves SCRAP_COUNT at 0, so no pieces move. The object needs at least
		// SCRAP_COUNT children.
		if(TYPE == "CAR")
		SCRAP_COUNT = 8;
		else
		if(TYPE == "TRUCK")
		SCRAP_COUNT = 10;
		else
		if(TYPE == "PLAYER")
		SCRAP_COUNT = 10;
		GRAVITY_PULL = 0;
		SCRAP = new GameObject[(int)SCRAP_COUNT];
		ROTATION_X = new float[(int)SCRAP_COUNT];
		ROTATION_Y = new float[(int)SCRAP_COUNT];
		ROTATION_Z = new float[(int)SCRAP_COUNT];
		TRANSLATE_X = new float[(int)SCRAP_COUNT];
		TRANSLATE_Y = new float[(int)SCRAP_COUNT];
		TRANSLATE_Z = new float[(int)SCRAP_COUNT];
		for(int a = 0; a < SCRAP_COUNT; a++)
		{
			SCRAP[a] = transform.GetChild(a).gameObject;
			// Spin is -20 to 20 per step on each axis. Drift is -1.5 to 1.5 on x and z and 0 to 1
			// upward.
			ROTATION_X[a] = UnityEngine.Random.value * 40 - 20;
			ROTATION_Y[a] = UnityEngine.Random.value * 40 - 20;
			ROTATION_Z[a] = UnityEngine.Random.value * 40 - 20;
			TRANSLATE_X[a] = (UnityEngine.Random.value * 6 - 3) / 2;
			TRANSLATE_Y[a] = UnityEngine.Random.value * 2 / 2;
			TRANSLATE_Z[a] = (UnityEngine.Random.value * 6 - 3) / 2;
			SCRAP[a].renderer.material.SetTextureScale("_MainTex", new Vector2(UnityEngine.Random.value * 1.5f + 0.5f, UnityEngine.Random.value * 1.0f + 1.0f));
			SCRAP[a].renderer.material.SetTextureOffset("_MainTex", new Vector2(UnityEngine.Random.value * 4, UnityEngine.Random.value * 4));
			// While health remains, pieces fly 2.5 times farther, for example up to 3.75 sideways.
			// After the fatal hit, with health at 0, they stay closer.
			if(global.HEALTH > 0)
			{
				TRANSLATE_X[a] *= 2.5f;
				TRANSLATE_Y[a] *= 2.5f;
				TRANSLATE_Z[a] *= 2.5f;
			}
			//Player Strobe
			if(TYPE == "PLAYER")
			{
				//Strobe Car
				if(global.SHOP_CARS_SELECTED + 1 == 14)
				{
					// Cars 14 and 16 use the strobe material, as on the live car. Car 16's pieces
					// start with a clear tint.
					SCRAP[a].renderer.material = (Material)Resources.Load("Materials/mat_Car_Strobe");
					SCRAP[a].AddComponent(typeof(scr_Car_Strobe));
				}
				else
				//Sweat Car
				if(global.SHOP_CARS_SELECTED + 1 == 16)
				{
					SCRAP[a].renderer.material = (Material)Resources.Load("Materials/mat_Car_Strobe");
					SCRAP[a].renderer.material.SetColor("_TintColor", new Color(0,0,0,0));
					SCRAP[a].AddComponent(typeof(scr_Car_Strobe));
				}
			}
		}

	}

	public virtual void Update()
	{
		if(global.PAUSE == 0 || global.PAUSE == 4)
		{
			//Gravity
			if(GRAVITY != 0)
			GRAVITY_PULL -= GRAVITY / 10;

			//Loop
			for(int a = 0; a < SCRAP_COUNT; a++)
			{
				//Rotate
				transform.GetChild(a).transform.Rotate(
				ROTATION_X[a]*global.FRAME_SPEED*global.FPS_RATIO,
				ROTATION_Y[a]*global.FRAME_SPEED*global.FPS_RATIO,
				ROTATION_Z[a]*global.FRAME_SPEED*global.FPS_RATIO
				);
				//Translate
				Vector3 POSITION = transform.GetChild(a).transform.position;
				POSITION.x += TRANSLATE_X[a] * global.FRAME_SPEED * global.FPS_RATIO;
				POSITION.y += (TRANSLATE_Y[a] + GRAVITY_PULL) * global.FRAME_SPEED * global.FPS_RATIO;
				POSITION.z += TRANSLATE_Z[a] * global.FRAME_SPEED * global.FPS_RATIO;
				transform.GetChild(a).transform.position = POSITION;
			}
		}
	}
}
