/*
 * Records whether a restore succeeded, counting success only when the object's name is exactly
 * SUCCESS, then removes itself.
 */
using UnityEngine;

[System.Serializable]
public class scr_UBT_Restore : MonoBehaviour {
	public scr_UBT_Restore() {
	}
	public virtual void Start () {
		if (name == "SUCCESS")
			global.RESTORE_SUCCESS = true;
		else
			global.RESTORE_SUCCESS = false;

		Object.Destroy(gameObject);
	}
	public virtual void Main () {
	}
}
