/*
 * Applies the remove-ads purchase as soon as the object carrying this component starts. It sets
 * the global flag, refreshes the shop, saves prefs and plays a sound. It then places a shine on
 * the first shop item and a glow on the second, and finally destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class scr_UBT_Remove_Ads : MonoBehaviour {
	public scr_UBT_Remove_Ads() {
	}
	public virtual void Start () {
		MonoBehaviour.print("REMOVE ADS");

		global.REMOVE_ADS = true;

		((scr_Shop)global.SHOP.GetComponent(typeof(scr_Shop))).REFRESH_ITEMS();

		((scr_Prefs)global.PREFS.GetComponent(typeof(scr_Prefs))).SET_PREFS();

		global.SOUND_HEALTH.Play();

		GameObject shine = (GameObject)Object.Instantiate((GameObject)Resources.Load("Prefabs/Shop/pfb_Shop_Shine", typeof(GameObject)));

		// At least two shop items must exist, because index 1 is read further down.
		GameObject firstItem = global.SHOP_ITEM_ARRAY[0];

		float firstItemX = firstItem.transform.position.x;
		Vector3 shinePosition = shine.transform.position;
		float secondItemX;

		Vector3 glowPosition;

		shinePosition.x = firstItemX;
		shine.transform.position = shinePosition;

		shine.transform.localScale = firstItem.transform.localScale;

		shine.transform.parent = firstItem.transform;

		((scr_Shop_Shine)shine.GetComponent(typeof(scr_Shop_Shine))).DELAY = 5;

		GameObject glow;

		glow = (GameObject)Object.Instantiate((GameObject)Resources.Load("Prefabs/Shop/pfb_Shop_Glow", typeof(GameObject)));

		secondItemX = global.SHOP_ITEM_ARRAY[1].transform.position.x;

		glowPosition = glow.transform.position;

		glowPosition.x = secondItemX;
		glow.transform.position = glowPosition;

		// Unlike the shine, the glow is parented to the second item's parent rather than to the
		// item itself.
		glow.transform.parent = global.SHOP_ITEM_ARRAY[1].transform.parent;

		// This object is destroyed after one second, but the spawned shine and glow stay under
		// their new parents.
		Object.Destroy(gameObject, 1);

	}
	public virtual void Main () {
	}
}
