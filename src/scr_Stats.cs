/*
 * Builds and runs the stats screen. Start creates the sound object, shows a banner ad once when
 * ads are on, builds the stats prefab, and fades it in from a dim tint. It then spawns five score
 * rows and a 4 by 3 grid of medals. Update lets a press start on the back button and finish there.
 * BACK_FADE sets PAUSE to 8, which blocks further input, and fades to black toward the Game scene.
 * The raycast helpers share RAY and RAY_HITS, and each one casts again.
 */
using UnityEngine;

[System.Serializable]
public class scr_Stats : MonoBehaviour {
	[HideInInspector]
	public GameObject SCORES_TEXT;
	[HideInInspector]
	public GameObject MEDALS_TEXT;
	[HideInInspector]
	public GameObject BUTTON_BACK;
	[HideInInspector]
	public GameObject VIGNETTE;
	[HideInInspector]
	public float COUNT;
	[HideInInspector]
	public float i;
	[HideInInspector]
	public float j;
	[HideInInspector]
	public GameObject NEW_OBJECT;
	[HideInInspector]
	public GameObject STATS;
	[HideInInspector]
	public GameObject FADER;
	[HideInInspector]
	public string ACTION;
	[HideInInspector]
	public Ray RAY;
	[HideInInspector]
	public RaycastHit[] RAY_HITS;
	[HideInInspector]
	public RaycastHit HIT;
	
	public scr_Stats() {
	}
	
	/// <summary>
	/// The camera takes the aspect that the splash scene set.
	/// </summary>
	public virtual void Awake() => camera.aspect = global.SCREEN_ASPECT;
	
	public virtual void Start() {
		global.SOUND = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Sound", typeof(GameObject)));
		((scr_Sound)global.SOUND.GetComponent(typeof(scr_Sound))).SETUP_AUDIO();
		
		// The name AD together with AD_SHOWING keeps the banner from being created or shown twice
		// across scene loads.
		if (!global.REMOVE_ADS && GameObject.Find("AD") == null) {
			global.AD = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Ad", typeof(GameObject)));
			global.AD.name = "AD";
			if (!global.AD_SHOWING) {
				 // AD
				((scr_Ad_Controller)global.AD.GetComponent(typeof(scr_Ad_Controller))).SHOW_BANNER();
				global.AD_SHOWING = true;
			}
		}
		
		STATS = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/Stats/pfb_Stats", typeof(GameObject)));
		VIGNETTE = STATS.transform.Find("VIGNETTE").gameObject;
		// The vignette is widened by the aspect. With a height of 10 and the 16:9 aspect, its
		// width becomes about 17.78.
		float SCALE = VIGNETTE.transform.localScale.y * global.SCREEN_ASPECT;
		Vector3 VIGNETTE_SCALE = VIGNETTE.transform.localScale;
		VIGNETTE_SCALE.x = SCALE;
		VIGNETTE.transform.localScale = VIGNETTE_SCALE;
		
		SCORES_TEXT = STATS.transform.Find("SCORES_TEXT").gameObject;
		MEDALS_TEXT = STATS.transform.Find("MEDALS_TEXT").gameObject;
		BUTTON_BACK = STATS.transform.Find("BUTTON_BACK").gameObject;
		FADER = STATS.transform.Find("FADER").gameObject;
		// The fader starts black at 0.55 alpha, and scr_Fade_Out takes it away over one second.
		FADER.transform.renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0.55f));
		
		FADER.AddComponent(typeof(scr_Fade_Out));
		((scr_Fade_Out)FADER.GetComponent(typeof(scr_Fade_Out))).DURATION = 1;
		
		ACTION = "NONE";
		
		// With the graphics option on, font size doubles and character size halves. Text keeps its
		// size on screen but renders sharper.
		if (global.OPTIONS_GRAPHICS == true) {
			((TextMesh)SCORES_TEXT.GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)SCORES_TEXT.GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)MEDALS_TEXT.GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)MEDALS_TEXT.GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).fontSize = 64;
		} else {
			((TextMesh)SCORES_TEXT.GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)SCORES_TEXT.GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)MEDALS_TEXT.GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)MEDALS_TEXT.GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).fontSize = 32;
		}
		
		 // SCORES
		COUNT = 0;
		// COUNT runs from 1 to 5, so each row gets an index from 1 to 5, not from 0.
		while (COUNT < 5) {
			COUNT += 1;
			// CREATE SCORES
			NEW_OBJECT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/Stats/pfb_Stats_Score", typeof(GameObject)));
			((scr_Stats_Score)NEW_OBJECT.GetComponent(typeof(scr_Stats_Score))).INDEX = COUNT;
		}
		
		 // MEDALS
		i = 0;
		// Medal indices run from 1 to 12, row by row: i is the row (1 to 3) and j is the column (1
		// to 4).
		while (i < 3) {
			i += 1;
			j = 0;
			while (j < 4) {
				j += 1;
				NEW_OBJECT = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/Stats/pfb_Stats_Medal", typeof(GameObject)));
				((scr_Stats_Medal)NEW_OBJECT.GetComponent(typeof(scr_Stats_Medal))).INDEX = (i - 1) * 4 + j;
			
				Vector3 POSITION = NEW_OBJECT.transform.localPosition;
				// x runs from -1.9 at column 1 to 6.5 at column 4, in steps of 2.8.
				POSITION.x = (j - 2.5f) * 2.8f + 2.3f;
				NEW_OBJECT.transform.localPosition = POSITION;
				POSITION = NEW_OBJECT.transform.localPosition;
				// y is about 2.6 for row 1, 0 for row 2 and -2.6 for row 3.
				POSITION.y = (1.8461539f - i) * 2.6f + 0.4f;
				NEW_OBJECT.transform.localPosition = POSITION;
			}
		}
	}
	
	public virtual void Update() {
		if (global.PAUSE != 8) {
			// A press on the back button shrinks it and arms the BACK action. A press anywhere
			// else disarms it.
			if (Input.GetMouseButtonDown(0) && RAY_CHECK()) {
				ACTION = "NONE";
				HIT = GET_RAY_HITS();
				if (HIT.collider.name == "BUTTON_BACK") {
					BUTTON_BACK.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					ACTION = "BACK";
				}
			} else if (Input.GetMouseButton(0) && RAY_CHECK()) {
				HIT = GET_RAY_HITS();
				if (ACTION == "BACK") {
					if (HIT.collider.name == "BUTTON_BACK") {
						BUTTON_BACK.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					} else {
						BUTTON_BACK.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
						ACTION = "NONE";
					}
				}
			} else if (Input.GetMouseButtonUp(0) && RAY_CHECK()) {
				HIT = GET_RAY_HITS();
				if (ACTION == "BACK" && HIT.collider.name == "BUTTON_BACK") {
					BUTTON_BACK.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					global.SOUND_CLICK.Play();
					BACK_FADE();
				}
			}
		}
	
		// Escape triggers the fade once; PAUSE 8 stops it while the fade runs.
		if (global.PAUSE != 8 && Input.GetKey(KeyCode.Escape)) BACK_FADE();
	}
	
	/// <summary>
	/// Returns the nearest hit of a fresh cast, up to 300 units away.
	/// </summary>
	public virtual RaycastHit GET_RAY_HITS() {
		RAY = camera.ScreenPointToRay(Input.mousePosition);
		RAY_HITS = Physics.RaycastAll(RAY, 300);
		// Takes the nearest hit, as the order of RaycastAll results is not by distance. Update
		// calls this only after RAY_CHECK, as an empty array cannot be indexed.
		RaycastHit NEAREST = RAY_HITS[0];
		foreach (RaycastHit RAY_HIT in RAY_HITS) if (RAY_HIT.distance < NEAREST.distance) NEAREST = RAY_HIT;
		return NEAREST;
	}
	
	/// <summary>
	/// Refills RAY_HITS and reports whether anything was hit. The cast is repeated in GET_RAY_HITS.
	/// </summary>
	public virtual bool RAY_CHECK() {
		RAY = camera.ScreenPointToRay(Input.mousePosition);
		RAY_HITS = Physics.RaycastAll(RAY, 300);
		return RAY_HITS.Length > 0;
	}
	
	/// <summary>
	/// PAUSE 8 blocks all input in Update. The fader is reset to fully clear black so that
	/// scr_Fade_In can darken it over half a second, with "Game" set as its GOTO.
	/// </summary>
	public virtual void BACK_FADE() {
		global.PAUSE = 8;
		FADER.renderer.material = (Material)Resources.Load("Materials/mat_Black", typeof(Material));
		FADER.transform.renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0));
		FADER.AddComponent(typeof(scr_Fade_In));
		((scr_Fade_In)FADER.GetComponent(typeof(scr_Fade_In))).DURATION = 0.5f;
		((scr_Fade_In)FADER.GetComponent(typeof(scr_Fade_In))).GOTO = "Game";
	}
}
