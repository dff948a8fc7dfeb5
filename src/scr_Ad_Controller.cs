/*
 * Wraps banner and interstitial ad calls. Each public method forwards a named message through
 * SendMessage to the components on this GameObject unless REMOVE_ADS is set, and the banner show
 * and hide calls also update AD_SHOWING. Update counts BANNER_DELAY and INTERSTITIAL_TIMER down by
 * FPS_RATIO while PAUSE is 1 or 5, firing each matching show call once.
 */
using UnityEngine;

[System.Serializable]
public class scr_Ad_Controller : MonoBehaviour {
	public bool SHOWING = false;
	public float BANNER_DELAY;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	public void REQUEST_BANNER () {
		if (!global.REMOVE_ADS) {
			SendMessage("ADMOB_REQUEST_BANNER");
		}
	}

	public void SHOW_BANNER () {
		if (!global.REMOVE_ADS) {
			SendMessage("ADMOB_SHOW_BANNER");
			global.AD_SHOWING = true;
		}
	}

	public void HIDE_BANNER () {
			if (!global.REMOVE_ADS) {
			SendMessage("ADMOB_HIDE_BANNER");
			global.AD_SHOWING = false;
		}
	}

	public void REQUEST_INTERSTITIAL () {
		if (!global.REMOVE_ADS) {
			SendMessage("ADMOB_REQUEST_INTERSTITIAL");
		}
	}

	public void SHOW_INTERSTITIAL () {
		if (!global.REMOVE_ADS) {
			SendMessage("ADMOB_SHOW_INTERSTITIAL");
		}
	}

	public void SET_BANNER_TRIGGER () {
		if (!global.REMOVE_ADS) {
			SendMessage("ADMOB_SET_BANNER_TRIGGER");
		}
	}

	public void RELEASE_BANNER_TRIGGER () {
		if (!global.REMOVE_ADS) {
			SendMessage("ADMOB_RELEASE_BANNER_TRIGGER");
		}
	}

	void Update() {
		if (global.PAUSE == 1 || global.PAUSE == 5) {
			if (!global.REMOVE_ADS) {
				//Banner Delay
				if (BANNER_DELAY > 0) {
					BANNER_DELAY -= 1 * global.FPS_RATIO;
				}
				// Trace: BANNER_DELAY 3 with FPS_RATIO 1 goes to 2, then to 1, and the banner
				// shows on that frame. 0 means idle, and a negative value fires at once.
				if (BANNER_DELAY <= 1 && BANNER_DELAY != 0) {
					SHOW_BANNER();
					BANNER_DELAY = 0;
				}

				if (global.INTERSTITIAL_TIMER > 0) {
					global.INTERSTITIAL_TIMER -= 1 * global.FPS_RATIO;
				}
				if (global.INTERSTITIAL_TIMER <= 1 && global.INTERSTITIAL_TIMER != 0) {
					global.INTERSTITIAL_TIMER = 0;
					SHOW_INTERSTITIAL();
				}
			}
		}
	}
}
