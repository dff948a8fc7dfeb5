// Plain stand-in for the in-app store plug-in. It answers unpaid: nothing is bought. Only a test's
// own call to PayForTests makes it answer paid; then it hands a purchase or a restore to the game's
// translators (scr_UBT_*) as the plug-in would.
using UnityEngine;

public class StoreStandIn : MonoBehaviour
{
	static bool paid;

	/// <summary>For tests only: nothing in the game or the start calls it.</summary>
	public static void PayForTests(bool answerPaid) { paid = answerPaid; }

	void UNIBILL_PURCHASE(string id)
	{
		string translator = id == "REMOVE_ADS" ? "scr_UBT_Remove_Ads" : id.StartsWith("COIN_PACK") ? "scr_UBT_Coin_Pack_" + id.Substring(9) : null;
		if (!paid || translator == null)
		{
			print("store: " + id + " not bought");
			return;
		}
		print("store: " + id + " bought");
		new GameObject(id).AddComponent(translator);
	}

	void UNIBILL_SYNC_COINS(int coins) { print("store: coins " + coins); }

	void UNIBILL_RESTORE_PURCHASES()
	{
		print(paid ? "store: purchases restored" : "store: nothing to restore");
		new GameObject(paid ? "SUCCESS" : "FAILED").AddComponent("scr_UBT_Restore");
	}
}
