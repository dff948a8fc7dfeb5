// Plain stand-in for the sign-in and leaderboard plug-in. Sign-in is always refused; while it is
// trying, the game's own wait mask is shown.
using UnityEngine;

public class PlayServicesStandIn : MonoBehaviour
{
	void Awake() { DontDestroyOnLoad(gameObject); }

	void PLAY_SERVICES_TITLE_BUTTON_PRESS() { SIGN_IN(); }
	void PLAY_SERVICES_DEATH_BUTTON_PRESS() { SIGN_IN(); }

	void SIGN_IN()
	{
		new GameObject("PLAY_SERVICES_MASK_LONG").AddComponent("scr_Play_Services_Mask");
		print("play services: sign-in refused");
	}
}
