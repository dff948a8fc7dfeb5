/*
 * Sets up the app on the splash scene. It fixes the frame rate and the aspect, and creates the
 * shared TIME and PLAY_SERVICES objects once. Ten frames later it loads the Game scene.
 */
using UnityEngine;

[System.Serializable]
public class scr_Splash : MonoBehaviour {
	[HideInInspector]
	public GameObject FADER;
	[HideInInspector]
	public GameObject LOADING_TEXT;
	[HideInInspector]
	public float FRAME;
	
	public scr_Splash() {
	}
	
	public virtual void Start() {
		FRAME = 0;
		
		if (GameObject.Find("TIME") == null) {
			// The object is renamed to TIME so that GameObject.Find sees it on later visits and no
			// second copy is made.
			GameObject NEW_OBJECT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Time", typeof(GameObject)));
			NEW_OBJECT.name = "TIME";
		}
		
		if (GameObject.Find("PLAY_SERVICES") == null) {
			global.PLAY_SERVICES = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Play_Services", typeof(GameObject)));
			global.PLAY_SERVICES.name = "PLAY_SERVICES";
		}
	}
	
	public virtual void Awake() {
		// -1 keeps the screen from sleeping.
		Screen.sleepTimeout = -1;
		// A fixed 30 fps with vsync off matches the pacing elsewhere, which treats 30 fps as one
		// unit per frame.
		Application.targetFrameRate = 30;
		QualitySettings.vSyncCount = 0;
	
		global.SCREEN_ASPECT = 1.7777778f;
		// The aspect is forced to 16:9 whatever the screen. Later scenes copy
		// global.SCREEN_ASPECT.
		camera.aspect = global.SCREEN_ASPECT;	
	}
	
	public virtual void Update() {
		FRAME += 1;
		// LoadLevel runs once FRAME reaches 10, about a third of a second at 30 fps.
		if (FRAME >= 10) Application.LoadLevel("Game");
		
		if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
	}
}
