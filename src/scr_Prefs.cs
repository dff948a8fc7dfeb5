/*
 * Saves and loads game state in PlayerPrefs, storing booleans as 0 or 1 ints. GET_PREFS and
 * SET_PREFS read and write the same keys. CHECK_PREFS tells whether SETUP exists, which in this
 * code is written only by SET_PREFS, so a caller can tell a first run before calling GET_PREFS.
 * The float field i is the shared loop counter.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class scr_Prefs : MonoBehaviour
{
	//Hide Variables
	[HideInInspector]
	public float i;
	
	//Fuctions
	public virtual bool CHECK_PREFS()
	{
		// CLEAR_PREFS removes this key, after which the check returns false.
		if(PlayerPrefs.HasKey("SETUP"))
		return true;
		return false;
	}

	/// <summary>
	/// Missing keys read as 0, so absent flags load as false and absent counts as 0.
	/// </summary>
	public virtual void GET_PREFS()
	{
		//Get Money
		global.MONEY = PlayerPrefs.GetInt("MONEY");

		//Get Remove Ads
		if(PlayerPrefs.GetInt("REMOVE_ADS") != 0)
		global.REMOVE_ADS = true;
		else
		global.REMOVE_ADS = false;

		//Get Options Music
		if(PlayerPrefs.GetInt("OPTIONS_MUSIC") != 0)
		global.OPTIONS_MUSIC = true;
		else
		global.OPTIONS_MUSIC = false;

		//Get Options Sounds
		if(PlayerPrefs.GetInt("OPTIONS_SOUNDS") != 0)
		global.OPTIONS_SOUNDS = true;
		else
		global.OPTIONS_SOUNDS = false;

		//Get Options Graphics
		if(PlayerPrefs.GetInt("OPTIONS_GRAPHICS") != 0)
		global.OPTIONS_GRAPHICS = true;
		else
		global.OPTIONS_GRAPHICS = false;

		//Get Top Scores
		for(i = 0; i < 5;)
		{
			// i is raised before use, so keys SCORE1 to SCORE5 fill slots 1 to 5. Slot 0 is
			// untouched, and the array needs at least six slots.
			i++;
			global.TOP_SCORES[(int)i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("SCORE", i.ToString()));
		}

		//Get Medal Count
		for(i = 0; i < 12;)
		{
			// Likewise MEDAL_COUNT1 to MEDAL_COUNT12 fill slots 1 to 12, so the array needs at
			// least thirteen.
			i++;
			global.MEDAL_COUNT[(int)i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("MEDAL_COUNT", i.ToString()));
		}

		//Get Shop Selected Items
		global.SHOP_CARS_SELECTED = PlayerPrefs.GetInt("SHOP_CARS_SELECTED");
		global.SHOP_LIGHTS_SELECTED = PlayerPrefs.GetInt("SHOP_LIGHTS_SELECTED");
		global.SHOP_FOG_SELECTED = PlayerPrefs.GetInt("SHOP_FOG_SELECTED");

		//Get Shop Owned Items
		for(i = 0; i < global.SHOP_CARS_AMOUNT; i++)
		{
			// These loops start at 0. Whole floats print without a fraction, giving keys such as
			// SHOP_CARS_OWNED_0, and the owned arrays need at least the AMOUNT in slots.
			if(PlayerPrefs.GetInt(RuntimeServices.op_Addition("SHOP_CARS_OWNED_", i.ToString())) != 0)
			global.SHOP_CARS_OWNED[(int)i] = true;
			else
			global.SHOP_CARS_OWNED[(int)i] = false;
		}
		for(i = 0; i < global.SHOP_LIGHTS_AMOUNT; i++)
		{
			if(PlayerPrefs.GetInt(RuntimeServices.op_Addition("SHOP_LIGHTS_OWNED_", i.ToString())) != 0)
			global.SHOP_LIGHTS_OWNED[(int)i] = true;
			else
			global.SHOP_LIGHTS_OWNED[(int)i] = false;
		}
		for(i = 0; i < global.SHOP_FOG_AMOUNT; i++)
		{
			if(PlayerPrefs.GetInt(RuntimeServices.op_Addition("SHOP_FOG_OWNED_", i.ToString())) != 0)
			global.SHOP_FOG_OWNED[(int)i] = true;
			else
			global.SHOP_FOG_OWNED[(int)i] = false;
		}
	}

	/// <summary>
	/// SETUP is written first so CHECK_PREFS finds saved data afterwards. PlayerPrefs.Save at the
	/// end writes the changes to disk.
	/// </summary>
	public virtual void SET_PREFS()
	{
		//Set Setup
		PlayerPrefs.SetInt("SETUP", 1);

		//Set Money
		PlayerPrefs.SetInt("MONEY", global.MONEY);

		//Set Remove Ads
		if(global.REMOVE_ADS == true)
		PlayerPrefs.SetInt("REMOVE_ADS", 1);
		else
		PlayerPrefs.SetInt("REMOVE_ADS", 0);

		//Set Options Music
		if(global.OPTIONS_MUSIC == true)
		PlayerPrefs.SetInt("OPTIONS_MUSIC", 1);
		else
		PlayerPrefs.SetInt("OPTIONS_MUSIC", 0);

		//Set Options Sounds
		if(global.OPTIONS_SOUNDS == true)
		PlayerPrefs.SetInt("OPTIONS_SOUNDS", 1);
		else
		PlayerPrefs.SetInt("OPTIONS_SOUNDS", 0);

		//Set Options Graphics
		if(global.OPTIONS_GRAPHICS == true)
		PlayerPrefs.SetInt("OPTIONS_GRAPHICS", 1);
		else
		PlayerPrefs.SetInt("OPTIONS_GRAPHICS", 0);

		//Set Top Scores
		for(i = 0; i < 5;)
		{
			// Matches GET_PREFS numbering, writing SCORE1 to SCORE5 from slots 1 to 5.
			i++;
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("SCORE", i.ToString()), global.TOP_SCORES[(int)i]);
		}

		//Set Medal Count
		for(i = 0; i < 12;)
		{
			i++;
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("MEDAL_COUNT", i.ToString()), global.MEDAL_COUNT[(int)i]);
		}

		//Set Shop Selected Items
		PlayerPrefs.SetInt("SHOP_CARS_SELECTED", (int)global.SHOP_CARS_SELECTED);
		// The int cast drops any fraction in the stored selection.
		PlayerPrefs.SetInt("SHOP_LIGHTS_SELECTED", (int)global.SHOP_LIGHTS_SELECTED);
		PlayerPrefs.SetInt("SHOP_FOG_SELECTED", (int)global.SHOP_FOG_SELECTED);

		//Set Shop Owned Items
		for(i = 0; i < global.SHOP_CARS_AMOUNT; i++)
		{
			if(global.SHOP_CARS_OWNED[(int)i] == true)
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("SHOP_CARS_OWNED_", i.ToString()), 1);
			else
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("SHOP_CARS_OWNED_", i.ToString()), 0);
		}
		for(i = 0; i < global.SHOP_LIGHTS_AMOUNT; i++)
		{
			if(global.SHOP_LIGHTS_OWNED[(int)i] == true)
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("SHOP_LIGHTS_OWNED_", i.ToString()), 1);
			else
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("SHOP_LIGHTS_OWNED_", i.ToString()), 0);
		}
		for(i = 0; i < global.SHOP_FOG_AMOUNT; i++)
		{
			if(global.SHOP_FOG_OWNED[(int)i] == true)
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("SHOP_FOG_OWNED_", i.ToString()), 1);
			else
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("SHOP_FOG_OWNED_", i.ToString()), 0);
		}

		//Save Changes
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Deletes every key, SETUP included.
	/// </summary>
	public virtual void CLEAR_PREFS()
	{
		PlayerPrefs.DeleteAll();
	}
}
