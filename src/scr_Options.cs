/*
 * Runs the options screen. Start creates the sound and prefs objects and the options prefab,
 * widens its vignette to the screen shape, and fills the toggle labels from the @global flags.
 * Update is a small state machine on @global.PAUSE: at 10 it handles the menu buttons, at 12 it
 * drives the restore confirmation dialog, and at any other value, such as the 11 set by BACK_FADE,
 * it ignores input. A click is resolved by RAY_CHECK testing for any hit under the pointer and
 * GET_RAY_HITS picking the nearest one, then matching that collider's object name. Toggling
 * sounds, music or graphics flips the matching @global flag, rewrites the label and calls
 * SET_PREFS on the prefs object.
 */
using UnityEngine;

[System.Serializable]
public  class scr_Options : MonoBehaviour
{
	/// <summary>
	/// Object references that Start fills by looking up children of the instantiated options prefab
	/// by name. UPDATE_TEXT_QUALITY reads children of these objects, so they must be assigned
	/// before it runs.
	/// </summary>
	[HideInInspector]
	public  GameObject OPTIONS;
	[HideInInspector]
	public  GameObject BUTTON_BACK;
	[HideInInspector]
	public  GameObject BUTTON_MUSIC;
	[HideInInspector]
	public  GameObject BUTTON_SOUNDS;
	[HideInInspector]
	public  GameObject BUTTON_GRAPHICS;
	[HideInInspector]
	public  GameObject BUTTON_RESTORE;
	[HideInInspector]
	public  GameObject RESTORE_CONFIRM;
	[HideInInspector]
	public  GameObject FADER;
	[HideInInspector]
	public  GameObject VIGNETTE;
	/// <summary>
	/// Scratch values shared by RAY_CHECK, GET_RAY_HITS and Update. Each cast overwrites them, so
	/// they only describe the latest pointer ray.
	/// </summary>
	[HideInInspector]
	public  Ray RAY;
	[HideInInspector]
	public  RaycastHit[] RAY_HITS;
	[HideInInspector]
	public  RaycastHit HIT;
	[HideInInspector]
	public  bool RESTORATION_SUCCESS;
	
	public  void  OnGUI (){}
	
	public  void  Start (){
		camera.aspect = @global.SCREEN_ASPECT;
		// The sound and prefs objects are created before the menu, so later clicks can reach
		// scr_Sound and scr_Prefs through @global.SOUND and @global.PREFS.
		@global.SOUND = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Sound", typeof(GameObject)));
		((scr_Sound)@global.SOUND.GetComponent(typeof(scr_Sound))).SETUP_AUDIO();
		@global.PREFS = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/pfb_Prefs", typeof(GameObject)));
		// State 10 is the one in which Update handles the menu buttons.
		@global.PAUSE = 10;
		OPTIONS = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/Options/pfb_Options", typeof(GameObject)));
		VIGNETTE = OPTIONS.transform.Find("VIGNETTE").gameObject;
		// The vignette's x scale is its y scale divided by the height-to-width ratio, plus 5
		// percent. With a y scale of 1 and a ratio of 0.5625, x becomes 1 / 0.5625 * 1.05, about
		// 1.87.
		float SCALE = VIGNETTE.transform.localScale.y / (@global.SCREEN_HEIGHT / @global.SCREEN_WIDTH) * 1.05f;
		Vector3 VIGNETTE_SCALE = VIGNETTE.transform.localScale;
		VIGNETTE_SCALE.x = SCALE;
		VIGNETTE.transform.localScale = VIGNETTE_SCALE;
		BUTTON_BACK = OPTIONS.transform.Find("BUTTON_BACK").gameObject;
		BUTTON_MUSIC = OPTIONS.transform.Find("BUTTON_MUSIC").gameObject;
		BUTTON_SOUNDS = OPTIONS.transform.Find("BUTTON_SOUNDS").gameObject;
		BUTTON_GRAPHICS = OPTIONS.transform.Find("BUTTON_GRAPHICS").gameObject;
		BUTTON_RESTORE = OPTIONS.transform.Find("BUTTON_RESTORE").gameObject;
		FADER = OPTIONS.transform.Find("FADER").gameObject;
		// The fader starts as black at alpha 0.55 and gets a scr_Fade_Out with DURATION 1.
		FADER.transform.renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0.55f));
		FADER.AddComponent(typeof(scr_Fade_Out));
		((scr_Fade_Out)FADER.GetComponent(typeof(scr_Fade_Out))).DURATION = 1;
		// The labels mirror the stored flags, using the same ON/OFF and HIGH/LOW texts that the
		// toggle branches in Update write.
		if (!@global.OPTIONS_MUSIC) ((TextMesh)BUTTON_MUSIC.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "OFF"; else ((TextMesh)BUTTON_MUSIC.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "ON";
		if (!@global.OPTIONS_SOUNDS) ((TextMesh)BUTTON_SOUNDS.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "OFF"; else ((TextMesh)BUTTON_SOUNDS.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "ON";
		if (!@global.OPTIONS_GRAPHICS) ((TextMesh)BUTTON_GRAPHICS.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "LOW"; else ((TextMesh)BUTTON_GRAPHICS.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "HIGH";
		// This runs last because it looks up the NAME, VALUE and TEXT children under the button
		// fields assigned above.
		UPDATE_TEXT_QUALITY();
	}
	
	public  void  Update (){
		// Only state 10 (menu) and state 12 (restore dialog) take input.
		if (@global.PAUSE == 10) {
			// On press, the first child of BACK or RESTORE shrinks to 0.95 as pressed feedback.
			if (Input.GetMouseButtonDown(0) && RAY_CHECK()) {
				HIT = GET_RAY_HITS();
				if (HIT.collider.name == "BUTTON_BACK") BUTTON_BACK.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
				if (HIT.collider.name == "BUTTON_RESTORE") BUTTON_RESTORE.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
			}
			// While the button is held, the visuals follow the pointer. The button under it is
			// shrunk or tinted to alpha 0.2, and every other button is reset to scale 1 or alpha
			// 0, so dragging off a button drops its pressed look.
			if (Input.GetMouseButton(0) && RAY_CHECK()) {
				HIT = GET_RAY_HITS();
				if (HIT.collider.name == "BUTTON_BACK") BUTTON_BACK.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f); else BUTTON_BACK.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
				if (HIT.collider.name == "BUTTON_SOUNDS") BUTTON_SOUNDS.transform.Find("MESH").renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.2f)); else BUTTON_SOUNDS.transform.Find("MESH").renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
				if (HIT.collider.name == "BUTTON_MUSIC") BUTTON_MUSIC.transform.Find("MESH").renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.2f)); else BUTTON_MUSIC.transform.Find("MESH").renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
				if (HIT.collider.name == "BUTTON_GRAPHICS") BUTTON_GRAPHICS.transform.Find("MESH").renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.2f)); else BUTTON_GRAPHICS.transform.Find("MESH").renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
				if (HIT.collider.name == "BUTTON_RESTORE") BUTTON_RESTORE.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f); else BUTTON_RESTORE.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
			}
			// On release the action is chosen. The checks form an else-if chain on one hit name,
			// so at most one button acts per release.
			if (Input.GetMouseButtonUp(0) && RAY_CHECK()) {
				HIT = GET_RAY_HITS();
				if (HIT.collider.name == "BUTTON_BACK") {
					BUTTON_BACK.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					@global.SOUND_CLICK.Play();
					BACK_FADE();
				}
					else if (HIT.collider.name == "BUTTON_SOUNDS") {
					@global.SOUND_CLICK.Play();
					BUTTON_SOUNDS.transform.Find("MESH").renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
					// Each toggle follows the same order: flip the flag, rewrite the label, mute
					// or unmute through scr_Sound, then call SET_PREFS so the new state is stored.
					// The music branch below follows the same pattern.
					if (!@global.OPTIONS_SOUNDS) {
						@global.OPTIONS_SOUNDS = true;
						((TextMesh)BUTTON_SOUNDS.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "ON";
						((scr_Sound)@global.SOUND.GetComponent(typeof(scr_Sound))).UNMUTE_SOUNDS();
					}
						else {
						@global.OPTIONS_SOUNDS = false;
						((TextMesh)BUTTON_SOUNDS.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "OFF";
						((scr_Sound)@global.SOUND.GetComponent(typeof(scr_Sound))).MUTE_SOUNDS();
					}
					((scr_Prefs)@global.PREFS.GetComponent(typeof(scr_Prefs))).SET_PREFS();
				}
					else if (HIT.collider.name == "BUTTON_MUSIC") {
					@global.SOUND_CLICK.Play();
					BUTTON_MUSIC.transform.Find("MESH").renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
					if (!@global.OPTIONS_MUSIC) {
						@global.OPTIONS_MUSIC = true;
						((TextMesh)BUTTON_MUSIC.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "ON";
						((scr_Sound)@global.SOUND.GetComponent(typeof(scr_Sound))).UNMUTE_MUSIC();
					}
						else {
						@global.OPTIONS_MUSIC = false;
						((TextMesh)BUTTON_MUSIC.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "OFF";
						((scr_Sound)@global.SOUND.GetComponent(typeof(scr_Sound))).MUTE_MUSIC();
					}
					((scr_Prefs)@global.PREFS.GetComponent(typeof(scr_Prefs))).SET_PREFS();
				}
					else if (HIT.collider.name == "BUTTON_GRAPHICS") {
					@global.SOUND_CLICK.Play();
					BUTTON_GRAPHICS.transform.Find("MESH").renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
					if (!@global.OPTIONS_GRAPHICS) {
						@global.OPTIONS_GRAPHICS = true;
						((TextMesh)BUTTON_GRAPHICS.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "HIGH";
						// A masterTextureLimit of 0 uses full-resolution textures. A value of 1
						// drops one mipmap level, which halves texture width and height.
						QualitySettings.masterTextureLimit = 0;
						// The text sizes are reapplied so they match the graphics flag that was
						// just flipped.
						UPDATE_TEXT_QUALITY();
					}
						else {
						@global.OPTIONS_GRAPHICS = false;
						((TextMesh)BUTTON_GRAPHICS.transform.Find("VALUE").gameObject.GetComponent(typeof(TextMesh))).text = "LOW";
						QualitySettings.masterTextureLimit = 1;
						UPDATE_TEXT_QUALITY();
					}
					((scr_Prefs)@global.PREFS.GetComponent(typeof(scr_Prefs))).SET_PREFS();
				}
					else if (HIT.collider.name == "BUTTON_RESTORE") {
					@global.SOUND_CLICK.Play();
					BUTTON_RESTORE.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					// This opens the confirmation dialog and switches to state 12, so from the
					// next frame Update handles only the dialog's YES, NO and OK buttons.
					RESTORE_CONFIRM = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/Options/pfb_Restore_Confirm", typeof(GameObject)));
					@global.PAUSE = 12;
					((scr_Prefs)@global.PREFS.GetComponent(typeof(scr_Prefs))).SET_PREFS();
				}
			}
			// GetKey is true on every frame the key is held, but BACK_FADE moves PAUSE to 11, so
			// this fires only once.
			if (Input.GetKey(KeyCode.Escape)) BACK_FADE();
		}
			else if (@global.PAUSE == 12) {
			// The dialog uses the same press, hold and release pattern as the menu, applied to
			// YES, NO and OK found under RESTORE_CONFIRM.
			if (Input.GetMouseButtonDown(0) && RAY_CHECK()) {
				HIT = GET_RAY_HITS();
				if (HIT.collider.name == "BUTTON_YES") RESTORE_CONFIRM.transform.Find("BUTTON_YES").transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f); else if (HIT.collider.name == "BUTTON_NO") RESTORE_CONFIRM.transform.Find("BUTTON_NO").transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f); else if (HIT.collider.name == "BUTTON_OK") RESTORE_CONFIRM.transform.Find("BUTTON_OK").transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
			}
			if (Input.GetMouseButton(0) && RAY_CHECK()) {
				HIT = GET_RAY_HITS();
				if (HIT.collider.name == "BUTTON_YES") RESTORE_CONFIRM.transform.Find("BUTTON_YES").transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f); else RESTORE_CONFIRM.transform.Find("BUTTON_YES").transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
				if (HIT.collider.name == "BUTTON_NO") RESTORE_CONFIRM.transform.Find("BUTTON_NO").transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f); else RESTORE_CONFIRM.transform.Find("BUTTON_NO").transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
				if (HIT.collider.name == "BUTTON_OK") RESTORE_CONFIRM.transform.Find("BUTTON_OK").transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f); else RESTORE_CONFIRM.transform.Find("BUTTON_OK").transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
			}
			if (Input.GetMouseButtonUp(0) && RAY_CHECK()) {
				HIT = GET_RAY_HITS();
				if (HIT.collider.name == "BUTTON_YES") {
					// After YES, NO and YES are moved to world x -16 and OK to x 0, so that OK is
					// the button left to dismiss the result text.
					Vector3 NO_POSITION = RESTORE_CONFIRM.transform.Find("BUTTON_NO").transform.position;
					NO_POSITION.x = -16;
					RESTORE_CONFIRM.transform.Find("BUTTON_NO").transform.position = NO_POSITION;
					Vector3 YES_POSITION = RESTORE_CONFIRM.transform.Find("BUTTON_YES").transform.position;
					YES_POSITION.x = -16;
					RESTORE_CONFIRM.transform.Find("BUTTON_YES").transform.position = YES_POSITION;
					Vector3 OK_POSITION = RESTORE_CONFIRM.transform.Find("BUTTON_OK").transform.position;
					OK_POSITION.x = 0;
					RESTORE_CONFIRM.transform.Find("BUTTON_OK").transform.position = OK_POSITION;
					RESTORE_PURCHASES();
					((TextMesh)RESTORE_CONFIRM.transform.Find("TEXT").GetComponent(typeof(TextMesh))).text = "Purchases have been restored";
					@global.SOUND_CLICK.Play();
				}
					else if (HIT.collider.name == "BUTTON_NO") {
					// NO and OK both return to state 10 and destroy the dialog. RESTORE_CONFIRM
					// then refers to a destroyed object until the restore button creates a new
					// one.
					@global.PAUSE = 10;
					Destroy(RESTORE_CONFIRM);
					@global.SOUND_CLICK.Play();
				}
					else if (HIT.collider.name == "BUTTON_OK") {
					@global.PAUSE = 10;
					Destroy(RESTORE_CONFIRM);
					@global.SOUND_CLICK.Play();
				}
			}
		}
	}
	
	public  RaycastHit  GET_RAY_HITS (){
		// This casts again rather than reusing the array from RAY_CHECK, which refreshes RAY and
		// RAY_HITS for the current pointer position.
		RAY = camera.ScreenPointToRay(Input.mousePosition);
		RAY_HITS = Physics.RaycastAll(RAY, 300);
		// RaycastAll does not return hits in distance order, so the nearest is taken. Update calls
		// this only after RAY_CHECK, as an empty array cannot be indexed.
		RaycastHit NEAREST = RAY_HITS[0];
		// Example: hits at distances 12, 5 and 9 start NEAREST at 12, switch it to 5, and keep 5.
		foreach (RaycastHit RAY_HIT in RAY_HITS) if (RAY_HIT.distance < NEAREST.distance) NEAREST = RAY_HIT;
		return NEAREST;
	}
	
	/// <summary>
	/// True when the ray from the pointer hits a collider within 300 units.
	/// </summary>
	public  bool  RAY_CHECK (){
		RAY = camera.ScreenPointToRay(Input.mousePosition);
		RAY_HITS = Physics.RaycastAll(RAY, 300);
		return RAY_HITS.Length > 0;
	}
	
	/// <summary>
	/// Setting PAUSE to 11 stops all input handling in Update. Because of that, this method adds
	/// scr_Fade_In only once, even if Escape stays held.
	/// </summary>
	public  void  BACK_FADE (){
		@global.PAUSE = 11;
		// The fader is switched to the black material at alpha 0 before scr_Fade_In is added. That
		// component then gets DURATION 0.5 and GOTO "Game".
		FADER.renderer.material = (Material)Resources.Load("Materials/mat_Black", typeof(Material));
		FADER.transform.renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0));
		FADER.AddComponent(typeof(scr_Fade_In));
		((scr_Fade_In)FADER.GetComponent(typeof(scr_Fade_In))).DURATION = 0.5f;
		((scr_Fade_In)FADER.GetComponent(typeof(scr_Fade_In))).GOTO = "Game";
	}
	
	/// <summary>
	/// Low graphics uses characterSize 2 with fontSize 32, and high graphics uses 1 with 64. The
	/// product stays 64 in both cases, so the text keeps its size on screen while its glyph
	/// resolution halves on low.
	/// </summary>
	public  void  UPDATE_TEXT_QUALITY (){
		if (!@global.OPTIONS_GRAPHICS) {
			((TextMesh)OPTIONS.transform.Find("TITLE").GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)OPTIONS.transform.Find("TITLE").GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)BUTTON_SOUNDS.transform.Find("NAME").GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)BUTTON_SOUNDS.transform.Find("NAME").GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)BUTTON_SOUNDS.transform.Find("VALUE").GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)BUTTON_SOUNDS.transform.Find("VALUE").GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)BUTTON_MUSIC.transform.Find("NAME").GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)BUTTON_MUSIC.transform.Find("NAME").GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)BUTTON_MUSIC.transform.Find("VALUE").GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)BUTTON_MUSIC.transform.Find("VALUE").GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)BUTTON_GRAPHICS.transform.Find("NAME").GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)BUTTON_GRAPHICS.transform.Find("NAME").GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)BUTTON_GRAPHICS.transform.Find("VALUE").GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)BUTTON_GRAPHICS.transform.Find("VALUE").GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)BUTTON_RESTORE.transform.GetChild(0).transform.Find("NAME").GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)BUTTON_RESTORE.transform.GetChild(0).transform.Find("NAME").GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).fontSize = 32;
		}
			else {
			((TextMesh)OPTIONS.transform.Find("TITLE").GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)OPTIONS.transform.Find("TITLE").GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)BUTTON_SOUNDS.transform.Find("NAME").GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)BUTTON_SOUNDS.transform.Find("NAME").GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)BUTTON_SOUNDS.transform.Find("VALUE").GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)BUTTON_SOUNDS.transform.Find("VALUE").GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)BUTTON_MUSIC.transform.Find("NAME").GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)BUTTON_MUSIC.transform.Find("NAME").GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)BUTTON_MUSIC.transform.Find("VALUE").GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)BUTTON_MUSIC.transform.Find("VALUE").GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)BUTTON_GRAPHICS.transform.Find("NAME").GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)BUTTON_GRAPHICS.transform.Find("NAME").GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)BUTTON_GRAPHICS.transform.Find("VALUE").GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)BUTTON_GRAPHICS.transform.Find("VALUE").GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)BUTTON_RESTORE.transform.GetChild(0).transform.Find("NAME").GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)BUTTON_RESTORE.transform.GetChild(0).transform.Find("NAME").GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).fontSize = 64;
		}
	}
	
	public  void  RESTORE_PURCHASES (){
		// SendMessage calls the method of that name on components attached to this same object.
		SendMessage("UNIBILL_RESTORE_PURCHASES");
		// The banner is hidden only when an object named "AD" exists and both REMOVE_ADS and
		// AD_SHOWING are true. Clearing AD_SHOWING afterwards stops a second restore from hiding
		// it again.
		if (GameObject.Find("AD") != null && @global.REMOVE_ADS == true && @global.AD_SHOWING == true) {
			((scr_Ad_Controller)@global.AD.GetComponent(typeof(scr_Ad_Controller))).HIDE_BANNER();
			@global.AD_SHOWING = false;
		}
	}
	
	public  void  Main (){}
}
