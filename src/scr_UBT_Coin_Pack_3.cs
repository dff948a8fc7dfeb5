/*
 * Adds 5000 coins through the shop on global.SHOP, then destroys itself one second later.
 */
using UnityEngine;

[System.Serializable]
public class scr_UBT_Coin_Pack_3 : MonoBehaviour {
	
	public scr_UBT_Coin_Pack_3() {
	}
	
	public virtual void Start() {
		print("COIN PACK 3");
		((scr_Shop)global.SHOP.GetComponent(typeof(scr_Shop))).ADD_COINS(5000);
		Destroy(gameObject, 1);
	}
}
