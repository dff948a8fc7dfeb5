/*
 * Renames itself UB_TRANSLATOR and adds 250 coins through the shop on global.SHOP. It destroys
 * itself one second later.
 */
using UnityEngine;

[System.Serializable]
public class scr_UBT_Coin_Pack_1 : MonoBehaviour {
	
	public scr_UBT_Coin_Pack_1() {
	}
	
	public virtual void Start() {
		name = "UB_TRANSLATOR";
		print("COIN PACK 1");
		((scr_Shop)global.SHOP.GetComponent(typeof(scr_Shop))).ADD_COINS(250);
		Destroy(gameObject, 1);
	}
}
