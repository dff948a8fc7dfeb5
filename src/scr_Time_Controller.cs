using UnityEngine;

[System.Serializable]
public class scr_Time_Controller : MonoBehaviour {
	public float FPS;
	public float i;
	
	public scr_Time_Controller() {
	}
	
	/// <summary>
	/// Kept across scene loads so timing globals always update.
	/// </summary>
	public virtual void Awake() => DontDestroyOnLoad(gameObject);
	
	public virtual void Update() {
		// Smoothed delta gives a steadier rate than raw frame time.
		FPS = 1 / Time.smoothDeltaTime;
		global.TIME = Time.smoothDeltaTime;
		// Ratio is 1 at 30 fps and 2 at 15 fps, letting frame-based counters keep real-time pace.
		global.FPS_RATIO = 30 / FPS;
		global.FRAME_SPEED = 1 - global.SLOW_MOTION;
		
		// A running mean of the first 90 frames; below 10 fps the notice that closes the game is shown once.
		if (i < 90) {
			i++;
			global.FPS_AVERAGE += (FPS - global.FPS_AVERAGE) / i;
			if (i == 90 && global.FPS_AVERAGE < 10)
				global.FPS_MESSAGE = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_FPS_Message", typeof(GameObject)));
		}
	}
	
	public virtual void RESET_GAME() => Application.LoadLevel("Game");
}
