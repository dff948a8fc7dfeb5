/*
 * Adds 1000 coins through the shop on global.SHOP, then destroys itself one second later.
 */
using UnityEngine;

[System.Serializable]
public class scr_UBT_Coin_Pack_2 : MonoBehaviour {
	
	public scr_UBT_Coin_Pack_2() {
	}
	
	public virtual void Start() {
		print("COIN PACK 2");
		((scr_Shop)global.SHOP.GetComponent(typeof(scr_Shop))).ADD_COINS(1000);
		Destroy(gameObject, 1);
	}
}
