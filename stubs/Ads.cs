// Plain stand-in for the ad network plug-in: it sits beside scr_Ad_Controller and prints each request.
using UnityEngine;

public class AdsStandIn : MonoBehaviour
{
	void ADMOB_REQUEST_BANNER() { print("ads: request banner"); }
	void ADMOB_SHOW_BANNER() { print("ads: show banner"); }
	void ADMOB_HIDE_BANNER() { print("ads: hide banner"); }
	void ADMOB_REQUEST_INTERSTITIAL() { print("ads: request interstitial"); }
	void ADMOB_SHOW_INTERSTITIAL() { print("ads: show interstitial"); }
	void ADMOB_SET_BANNER_TRIGGER() { print("ads: set banner trigger"); }
	void ADMOB_RELEASE_BANNER_TRIGGER() { print("ads: release banner trigger"); }
}
