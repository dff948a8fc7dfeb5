/*
 * Shakes its transform while PAUSE is 0 or more, setting each local axis to a random value between
 * -AMOUNT and +AMOUNT every frame. COUNT adds global.TIME each frame; once it reaches DURATION,
 * the transform is recentered and this component removes itself, so each instance shakes once.
 */
using UnityEngine;

[System.Serializable]
public class scr_Camera_Shake : MonoBehaviour {
	public float DURATION = 0.5f;
	public float AMOUNT = 3f;

	[HideInInspector]public float COUNT = 0;

	void Start () {
		transform.localPosition = new Vector3(0,0,0);
	}

	void Update () {
		if (global.PAUSE >= 0) { //is game running
			COUNT += global.TIME;
			if (COUNT < DURATION) {
				transform.localPosition = new Vector3((Random.value*AMOUNT*2)-AMOUNT, transform.localPosition.y, transform.localPosition.z);
				transform.localPosition = new Vector3(transform.localPosition.x, (Random.value*AMOUNT*2)-AMOUNT, transform.localPosition.z);
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, (Random.value*AMOUNT*2)-AMOUNT);
			}
			else {
				transform.localPosition = new Vector3(0,0,0);
				Destroy (this);
			}
		}
	}
}
