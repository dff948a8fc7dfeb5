/*
 * Grants a store purchase when its object starts, matching NAME exactly against product labels.
 * The remove-ads label sets the flag, refreshes the scr_Shop on this same object and saves prefs.
 * Each coin label adds its amount through ADD_COINS. Any other name only logs.
 */
using UnityEngine;

[System.Serializable]
public class scr_Unibill_Translator : MonoBehaviour {
	/// <summary>
	/// This must match a label in Start exactly, including case, the exclamation marks and the
	/// comma in 10,000.
	/// </summary>
	public string NAME;
	public scr_Unibill_Translator() {
	}
	public virtual void Start () {
		MonoBehaviour.print("TRANSLATOR STARTED");

		// Remove Ads
		if (NAME == "Remove Ads") {
			global.REMOVE_ADS = true;
			((scr_Shop)GetComponent(typeof(scr_Shop))).REFRESH_ITEMS();
			((scr_Prefs)global.PREFS.GetComponent(typeof(scr_Prefs))).SET_PREFS();
			global.SOUND_HEALTH.Play();
		}

		// Coin Packages
		if (NAME == "250 Coins!") ADD_COINS(250);
		if (NAME == "1000 Coins!") ADD_COINS(1000);
		if (NAME == "5000 Coins!") ADD_COINS(5000);
		if (NAME == "10,000 Coins!") ADD_COINS(10000);

	}
	public virtual void UNIBILL_TRANSLATOR_PURCHASE_COMPLETE (string NAME) {
	}
	/// <summary>
	/// Attaches a money animation to the shop's money text, running from the old total to the new
	/// total over 50. This requires a scr_Shop on this same object.
	/// </summary>
	public virtual void ADD_COINS (float AMOUNT) {
		// Add sound
		global.SOUND_ADD_MONEY.Play();

		// Add money animation component
		((scr_Shop)GetComponent(typeof(scr_Shop))).MONEY_TEXT.AddComponent(typeof(scr_Money_Animation));

		// Set start amount for money
		((scr_Money_Animation)((scr_Shop)GetComponent(typeof(scr_Shop))).MONEY_TEXT.GetComponent(typeof(scr_Money_Animation))).START = global.MONEY;

		// Update money
		global.MONEY = (int)(global.MONEY + AMOUNT);

		// Set end amount for money
		((scr_Money_Animation)((scr_Shop)GetComponent(typeof(scr_Shop))).MONEY_TEXT.GetComponent(typeof(scr_Money_Animation))).END = global.MONEY;

		// Set duration for money
		((scr_Money_Animation)((scr_Shop)GetComponent(typeof(scr_Shop))).MONEY_TEXT.GetComponent(typeof(scr_Money_Animation))).DURATION = 50;

		// Save coins to prefs
		((scr_Prefs)global.PREFS.GetComponent(typeof(scr_Prefs))).SET_PREFS();

	}
	public virtual void Main () {
	}
}
