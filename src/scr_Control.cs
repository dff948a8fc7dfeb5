/*
 * Runs the game's top-level loop as a state machine keyed on global.PAUSE: 1 is the title menu, 2
 * and 3 carry the camera from the title to the game and reveal the HUD, 0 is play, -1 is paused, 4
 * moves the camera to PIVOT_DEATH, 5 handles the buttons shown after it, 6 waits out a fade, and
 * -2 is the exit dialog. Update reads taps through RAY_CHECK and GET_RAY_HITS, which share the
 * RAY, RAY_HITS and HIT fields, and answers by changing state and starting camera moves, fades and
 * ads. Lane changes and the bank tilt are damped springs stepped once per frame from values that
 * BEGIN_LANE_CHANGE sets. Each scripted camera move is one LERP_SETUP call followed by one
 * LERP_CAMERA call per frame. Most shared state lives in the global class, which Awake and Start
 * fill with screen sizes and scene objects before Update runs.
 */
using UnityEngine;
using System;

using UnityScript.Lang;

[System.Serializable]
public class scr_Control : MonoBehaviour
{
	/// <summary>
	/// Ray, hit list and chosen hit are scratch results that RAY_CHECK and GET_RAY_HITS overwrite
	/// on every call, so read them only right after one.
	/// </summary>
	[HideInInspector]
	public Ray RAY;
	
	[HideInInspector]
	public RaycastHit[] RAY_HITS;
	
	[HideInInspector]
	public RaycastHit HIT;
	
	/// <summary>
	/// World point of the last chosen hit; the exit dialog compares later hits against it to tell a
	/// drag from a tap.
	/// </summary>
	[HideInInspector]
	public Vector3 HIT_START;
	
	/// <summary>
	/// Screen position and time of the press in state 5, so that a release on RED_MASK is accepted
	/// only as a short, still tap.
	/// </summary>
	[HideInInspector]
	public Vector2 MOUSE_START;
	
	[HideInInspector]
	public float TIME_START;
	
	/// <summary>
	/// Bank spring: BANK is the swing angle, BANK_MOMENTUM its change per frame, and BANK_FRICTION
	/// the falling factor that scales the shown tilt; friction 0 means the spring is at rest.
	/// </summary>
	[HideInInspector]
	public float BANK;
	
	[HideInInspector]
	public float BANK_MOMENTUM;
	
	[HideInInspector]
	public float BANK_FRICTION;
	
	/// <summary>
	/// Lane spring of the same shape: LANE_X is a simulated x that swings about LANE_TARGET, and
	/// LANE_FRICTION shrinks its shown offset to zero.
	/// </summary>
	[HideInInspector]
	public float LANE_X;
	
	[HideInInspector]
	public float LANE_MOMENTUM;
	
	[HideInInspector]
	public float LANE_FRICTION;
	
	[HideInInspector]
	public float LANE_TARGET;
	
	/// <summary>
	/// Set by a press and then read and cleared later in the same Update.
	/// </summary>
	[HideInInspector]
	public bool PRESSED_LEFT;
	
	[HideInInspector]
	public bool PRESSED_RIGHT;
	
	/// <summary>
	/// Spans the time from press to release, so a pause needs both the press and the release over
	/// the pause button.
	/// </summary>
	[HideInInspector]
	public bool PRESSED_PAUSE;
	
	/// <summary>
	/// Camera move values written by LERP_SETUP: the curve flags, the per-axis distances and
	/// euler-angle differences between the two transforms, and the duration in units of
	/// global.TIME.
	/// </summary>
	[HideInInspector]
	public bool LERP_SMOOTH_IN;
	
	[HideInInspector]
	public bool LERP_SMOOTH_OUT;
	
	[HideInInspector]
	public float LERP_DISTANCE_X;
	
	[HideInInspector]
	public float LERP_DISTANCE_Y;
	
	[HideInInspector]
	public float LERP_DISTANCE_Z;
	
	[HideInInspector]
	public float LERP_ROTATION_X;
	
	[HideInInspector]
	public float LERP_ROTATION_Y;
	
	[HideInInspector]
	public float LERP_ROTATION_Z;
	
	/// <summary>
	/// Time elapsed in the current move; 0 means no move is running, which Update uses to decide
	/// when to call LERP_SETUP.
	/// </summary>
	[HideInInspector]
	public float LERP_FRAME;
	
	[HideInInspector]
	public float LERP_DURATION;
	
	[HideInInspector]
	public float LERP_TIME;
	
	/// <summary>
	/// STEP holds this frame's increment and DELTA the total applied so far; after each frame DELTA
	/// equals the curve's value, so the increments add up to the full distance.
	/// </summary>
	[HideInInspector]
	public float LERP_STEP_X_DISTANCE;
	
	[HideInInspector]
	public float LERP_STEP_Y_DISTANCE;
	
	[HideInInspector]
	public float LERP_STEP_Z_DISTANCE;
	
	[HideInInspector]
	public float LERP_STEP_X_ROTATION;
	
	[HideInInspector]
	public float LERP_STEP_Y_ROTATION;
	
	[HideInInspector]
	public float LERP_STEP_Z_ROTATION;
	
	[HideInInspector]
	public float LERP_DELTA_X_DISTANCE;
	
	[HideInInspector]
	public float LERP_DELTA_Y_DISTANCE;
	
	[HideInInspector]
	public float LERP_DELTA_Z_DISTANCE;
	
	[HideInInspector]
	public float LERP_DELTA_X_ROTATION;
	
	[HideInInspector]
	public float LERP_DELTA_Y_ROTATION;
	
	[HideInInspector]
	public float LERP_DELTA_Z_ROTATION;
	
	[HideInInspector]
	public float LERP_X_ROT_NEW;
	
	[HideInInspector]
	public float LERP_Y_ROT_NEW;
	
	[HideInInspector]
	public float LERP_Z_ROT_NEW;
	
	/// <summary>
	/// LERP_END is where the camera snaps when the move ends; LERP_START is read only to work out
	/// the distances.
	/// </summary>
	[HideInInspector]
	public Transform LERP_START;
	
	[HideInInspector]
	public Transform LERP_END;
	
	[HideInInspector]
	public float SCREEN_HEIGHT;
	
	[HideInInspector]
	public float SCREEN_WIDTH;
	
	/// <summary>
	/// State that was active when the exit dialog opened, restored by CLOSE_EXIT_CONFIRM; it is
	/// stored as a float and cast back to int.
	/// </summary>
	[HideInInspector]
	public float LAST_PAUSE;
	
	/// <summary>
	/// Exit dialog gesture: NO, YES, BACKGROUND, or NONE once the pointer has left its first
	/// target.
	/// </summary>
	[HideInInspector]
	public string ACTION;
	
	/// <summary>
	/// Set after each open or close so that a single Escape press can't both close and reopen the
	/// dialog in one frame; it is cleared on Escape key up or on a mouse release in the dialog.
	/// </summary>
	[HideInInspector]
	public bool LOCK_ESCAPE;
	
	/// <summary>
	/// Truck velocities saved while the dialog freezes a state-4 crash; they are held as boxed
	/// Vector3 values and unboxed on close.
	/// </summary>
	[HideInInspector]
	public object HIT_TRUCK_VELOCITY;
	
	[HideInInspector]
	public object HIT_TRUCK_ANGULAR_VELOCITY;
	
	/// <summary>
	/// Score before rounding; it grows by global.FPS_RATIO on each playing frame.
	/// </summary>
	[HideInInspector]
	public float UNROUNDED_SCORE;

	public virtual void OnGUI()
	{
	}

	public virtual void Awake()
	{
		// -1 is SleepTimeout.NeverSleep, so the screen stays on. Unity ignores targetFrameRate
		// while vSyncCount is above 0, so vSync is turned off to let the 30 fps cap hold.
		Screen.sleepTimeout = -1;
		Application.targetFrameRate = 30;
		QualitySettings.vSyncCount = 0;
		
		global.SCREEN_HEIGHT = Screen.height;
		global.SCREEN_WIDTH = Screen.width;
		// The 9f makes this a float division, giving about 1.778; 16 / 9 in ints would give 1.
		// Both cameras are forced to this aspect whatever the screen's shape.
		global.SCREEN_ASPECT = 16 / 9f;
		camera.aspect = global.SCREEN_ASPECT;
		transform.GetChild(0).camera.aspect = global.SCREEN_ASPECT;
		
		// Compares the screen's height-to-width ratio with 9/16, the inverse of the forced aspect.
		// Start multiplies the coin's width by it.
		global.STRETCH_ASPECT = (global.SCREEN_HEIGHT / global.SCREEN_WIDTH) / (1 / global.SCREEN_ASPECT);
	}

	public virtual void Start()
	{
		// The game begins on the title menu with slow motion off.
		global.PAUSE = 1;
		global.SLOW_MOTION = 0;
		global.LISTENER = (AudioListener)GetComponent(typeof(AudioListener));
		// These pivots mark where camera moves start and end; DESTROY_DEATH_MENU destroys them
		// along with the rest of a run.
		global.PIVOT_GAME = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Pivot_Game", typeof(GameObject)));
		global.PIVOT_TITLE = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Pivot_Title", typeof(GameObject)));
		global.PIVOT_TUNNEL = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Pivot_Tunnel", typeof(GameObject)));
		global.BACKGROUND = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Background", typeof(GameObject)));
		
		global.VIGNETTE = transform.Find("VIGNETTE").gameObject;
		// The width is set from the height times the 16:9 aspect so the vignette matches the
		// forced view.
		float VIGNETTE_x = global.VIGNETTE.transform.localScale.y * global.SCREEN_ASPECT;
		Vector3 VIGNETTE_SCALE = global.VIGNETTE.transform.localScale;
		VIGNETTE_SCALE.x = VIGNETTE_x;
		global.VIGNETTE.transform.localScale = VIGNETTE_SCALE;
		
		// global.CAMERA must already be set here, because a null value would throw. The money
		// text, its child text and the coin start fully transparent, and state 3 shows them again.
		global.MONEY_DISPLAY = global.CAMERA.transform.Find("MONEY_DISPLAY").gameObject;
		global.MONEY_DISPLAY_TEXT = global.MONEY_DISPLAY.transform.GetChild(0).transform.Find("MONEY_DISPLAY_TEXT").gameObject;
		Color MONEY_DISPLAY_TEXT_COLOR = ((TextMesh)global.MONEY_DISPLAY_TEXT.GetComponent(typeof(TextMesh))).color;
		MONEY_DISPLAY_TEXT_COLOR.a = 0;
		((TextMesh)global.MONEY_DISPLAY_TEXT.GetComponent(typeof(TextMesh))).color = MONEY_DISPLAY_TEXT_COLOR;
		Color MONEY_DISPLAY_TEXT_COIN_COLOR = ((TextMesh)global.MONEY_DISPLAY_TEXT.transform.GetChild(0).GetComponent(typeof(TextMesh))).color;
		MONEY_DISPLAY_TEXT_COIN_COLOR.a = 0;
		((TextMesh)global.MONEY_DISPLAY_TEXT.transform.GetChild(0).GetComponent(typeof(TextMesh))).color = MONEY_DISPLAY_TEXT_COIN_COLOR;
		global.MONEY_DISPLAY_COIN = global.MONEY_DISPLAY.transform.GetChild(0).transform.Find("MONEY_DISPLAY_COIN").gameObject;
		global.MONEY_DISPLAY_COIN.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
		// The coin's x scale is multiplied by STRETCH_ASPECT.
		float MONEY_DISPLAY_COIN_x = global.MONEY_DISPLAY_COIN.transform.localScale.x * global.STRETCH_ASPECT;
		Vector3 MONEY_DISPLAY_COIN_SCALE = global.MONEY_DISPLAY_COIN.transform.localScale;
		MONEY_DISPLAY_COIN_SCALE.x = MONEY_DISPLAY_COIN_x;
		global.MONEY_DISPLAY_COIN.transform.localScale = MONEY_DISPLAY_COIN_SCALE;
		
		global.SCORE_DISPLAY = transform.Find("SCORE").gameObject;
		
		global.FADER = transform.Find("FADER").gameObject;
		
		// Stays hidden until PAUSE_GAME raises its alpha to 1.
		global.TAP_TO_RESUME = transform.Find("TAP_TO_RESUME").gameObject;
		Color TAP_TO_RESUME_COLOR = ((TextMesh)global.TAP_TO_RESUME.GetComponent(typeof(TextMesh))).color;
		TAP_TO_RESUME_COLOR.a = 0;
		((TextMesh)global.TAP_TO_RESUME.GetComponent(typeof(TextMesh))).color = TAP_TO_RESUME_COLOR;
		
		// The arrows, the pause mask and the explosion mask start at alpha 0; state 3 shows the
		// arrows and PAUSE_GAME shows the mask.
		global.ARROW_LEFT = transform.Find("ARROW_LEFT").gameObject;
		global.ARROW_RIGHT = transform.Find("ARROW_RIGHT").gameObject;
		global.ARROW_LEFT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
		global.ARROW_RIGHT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
		
		global.PAUSE_MASK = transform.Find("PAUSE_MASK").gameObject;
		global.PAUSE_MASK.renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0));
		
		global.BUTTON_PAUSE = transform.Find("PAUSE").gameObject;
		
		global.EXPLOSION_MASK = transform.Find("EXPLOSION_MASK").gameObject;
		global.EXPLOSION_MASK.renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0));
		
		// The two speed-streak planes that the shield tints while it lasts.
		global.WHOOSH = transform.Find("WHOOSH").gameObject;
		
		// Both branches give the same size on screen, since 1 × 64 equals 2 × 32; with the option
		// on, the glyphs come from a font of twice the resolution.
		if (global.OPTIONS_GRAPHICS == true)
		{
			((TextMesh)global.SCORE_DISPLAY.GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)global.SCORE_DISPLAY.GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)global.MONEY_DISPLAY_TEXT.GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)global.MONEY_DISPLAY_TEXT.GetComponent(typeof(TextMesh))).fontSize = 64;
		}
		else
		{
			((TextMesh)global.SCORE_DISPLAY.GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)global.SCORE_DISPLAY.GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)global.MONEY_DISPLAY_TEXT.GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)global.MONEY_DISPLAY_TEXT.GetComponent(typeof(TextMesh))).fontSize = 32;
		}
	}

	public virtual void Update()
	{
		// State -1, paused. PAUSE_GAME runs on a mouse release after this branch has been checked,
		// and GetMouseButtonUp is true only in the frame of the release, so that same release
		// can't resume the game.
		if (global.PAUSE == -1)
		{
			if (Input.GetMouseButtonUp(0))
			{
				UNPAUSE_GAME();
			}
		}
		else if (global.PAUSE == 0)
		{
			// With FPS_RATIO 1 the score rises by 1 per frame, which is 30 per second at 30 fps.
			// DIFFICULTY then follows sqrt(SCORE × 10), so a score of 40 gives 20 and a score of
			// 1000 gives 100.
			UNROUNDED_SCORE += global.FPS_RATIO;
			global.SCORE = Mathf.Round(UNROUNDED_SCORE);
			
			((TextMesh)global.SCORE_DISPLAY.GetComponent(typeof(TextMesh))).text = global.SCORE.ToString();
			((TextMesh)global.SCORE_DISPLAY.transform.GetChild(0).transform.GetComponent(typeof(TextMesh))).text = global.SCORE.ToString();
			
			// At score 0, DIFFICULTY keeps its reset value.
			if (global.SCORE > 0)
			{
				global.DIFFICULTY = Mathf.Sqrt(global.SCORE * 10);
			}
			
			// Counts down by FRAME_SPEED, and an overshoot below 0 is clamped on the next frame:
			// with FRAME_SPEED 1, 0.5 becomes -0.5 and then 0.
			if (global.PICKUP_WAIT > 0)
			{
				global.PICKUP_WAIT -= global.FRAME_SPEED;
			}
			else if (global.PICKUP_WAIT < 0)
			{
				global.PICKUP_WAIT = 0;
			}
			
			// Touch input casts a ray at the arrow colliders, and PC mode reads the arrow keys.
			// The arrows shrink while pressed and return to their rest scale on a release, or in
			// PC mode when no key is held.
			if (global.PC_MODE == false)
			{
				if ((Input.GetMouseButtonDown(0) == true))
				{
					if ((RAY_CHECK() == true))
					{
						HIT = GET_RAY_HITS();
						HIT_START = HIT.point;
						if ((HIT.collider.name == "ARROW_LEFT"))
						{
							PRESSED_LEFT = true;
						}
						else if ((HIT.collider.name == "ARROW_RIGHT"))
						{
							PRESSED_RIGHT = true;
						}
					}
				}
				else if ((Input.GetMouseButtonUp(0) == true))
				{
					global.ARROW_LEFT.transform.localScale = new Vector3(0.038f, 0.038f, 0.04f);
					global.ARROW_RIGHT.transform.localScale = new Vector3(0.038f, 0.038f, 0.04f);
				}
			}
			else if ((Input.anyKey == true))
			{
				if ((Input.GetKeyDown("left") == true))
				{
					PRESSED_LEFT = true;
				}
				else if ((Input.GetKeyDown("right") == true))
				{
					PRESSED_RIGHT = true;
				}
			}
			else
			{
				global.ARROW_LEFT.transform.localScale = new Vector3(0.038f, 0.038f, 0.04f);
				global.ARROW_RIGHT.transform.localScale = new Vector3(0.038f, 0.038f, 0.04f);
			}
			
			if ((PRESSED_LEFT == true))
			{
				global.ARROW_LEFT.transform.localScale = new Vector3(0.034f, 0.034f, 0.034f);
				// Lanes run from -1 to 1; a press toward the edge lane still shrinks the arrow but
				// changes nothing else.
				if (global.LANE > -1)
				{
					// Kicks the bank spring to 16 degrees. BEGIN_LANE_CHANGE then sets its
					// friction to 1, which starts the wobble below.
					BANK_FRICTION = 0;
					BANK = 16;
					global.PLAYER_TILT.transform.localEulerAngles = new Vector3(0, 0, BANK);
					
					global.LANE_CHANGE_DIRECTION = -1;
					BEGIN_LANE_CHANGE();
				}
				PRESSED_LEFT = false;
			}
			else if ((PRESSED_RIGHT == true))
			{
				global.ARROW_RIGHT.transform.localScale = new Vector3(0.034f, 0.034f, 0.034f);
				if (global.LANE < 1)
				{
					BANK_FRICTION = 0;
					global.PLAYER_TILT.transform.localEulerAngles = new Vector3(0, 0, BANK);
					BANK = -16;
					
					global.LANE_CHANGE_DIRECTION = 1;
					BEGIN_LANE_CHANGE();
				}
				PRESSED_RIGHT = false;
			}
			
			// Damped swing: BANK moves by MOMENTUM, MOMENTUM is pulled by 1 toward the side
			// opposite BANK, and the shown tilt is BANK × FRICTION, with FRICTION multiplied by
			// 0.9 each frame. From BANK 16 the tilts run 14.4, then 12.15 (BANK 15), and so on.
			// With FPS_RATIO 1, friction falls below 0.003 after 56 frames, about 1.9 s at 30 fps,
			// and every value is zeroed.
			if (BANK_FRICTION > 0)
			{
				BANK += BANK_MOMENTUM;
				BANK_FRICTION *= Mathf.Pow(0.9f, global.FPS_RATIO);
				if (BANK > 0)
				{
					BANK_MOMENTUM -= 1;
				}
				else if (BANK < 0)
				{
					BANK_MOMENTUM += 1;
				}
				
				global.PLAYER_TILT.transform.localEulerAngles = new Vector3(0, 0, BANK * BANK_FRICTION);
				if (BANK_FRICTION < 0.003f)
				{
					BANK = 0;
					BANK_FRICTION = 0;
					BANK_MOMENTUM = 0;
					
					global.PLAYER_TILT.transform.localEulerAngles = new Vector3(0, 0, 0);
				}
			}
			
			// The same spring for the lane x, but the shown x is LANE_TARGET minus the simulated
			// offset times friction, so it closes on the target even while LANE_X overshoots.
			// Going from x 0 to target 25 with FRAME_SPEED and FPS_RATIO at 1 gives x 5, then
			// 9.64. Friction falls by 0.8 per frame and drops below 0.003 after 27 frames, after
			// which x snaps to the target.
			if (LANE_FRICTION > 0)
			{
				LANE_X += (LANE_MOMENTUM * global.FRAME_SPEED) * global.FPS_RATIO;
				LANE_FRICTION *= Mathf.Pow(0.8f, global.FPS_RATIO);
				if (LANE_X > LANE_TARGET)
				{
					LANE_MOMENTUM -= 1;
				}
				else if (LANE_X < LANE_TARGET)
				{
					LANE_MOMENTUM += 1;
				}
				
				float PLAYER_X = LANE_TARGET - ((LANE_TARGET - LANE_X) * LANE_FRICTION);
				Vector3 PLAYER_POSITION = global.PLAYER.transform.position;
				PLAYER_POSITION.x = PLAYER_X;
				global.PLAYER.transform.position = PLAYER_POSITION;
				if (LANE_FRICTION < 0.003f)
				{
					LANE_X = LANE_TARGET;
					LANE_FRICTION = 0;
					LANE_MOMENTUM = 0;
					// Clearing the direction marks the lane change as finished.
					global.LANE_CHANGE_DIRECTION = 0;
					
					Vector3 FINAL_POSITION = global.PLAYER.transform.position;
					FINAL_POSITION.x = LANE_TARGET;
					global.PLAYER.transform.position = FINAL_POSITION;
				}
			}
			
			// A tunnel camera move is requested through TUNNEL_LERP_STATE. LERP_FRAME 0 means no
			// move is running yet, so setup happens once, and LERP_CAMERA sets the state back to
			// INACTIVE when the move is done.
			if (global.TUNNEL_LERP_STATE != "INACTIVE")
			{
				if (LERP_FRAME == 0)
				{
					if (global.TUNNEL_LERP_STATE == "STARTING")
					{
						// The camera snaps to the game pivot first so the 0.5-unit ease toward the
						// tunnel pivot starts from a known place; any scr_Camera_Shake component
						// is removed before the move.
						global.CAM_CONTROL.transform.position = global.PIVOT_GAME.transform.position;
						if (GetComponent("scr_Camera_Shake"))
						{
							Destroy(GetComponent("scr_Camera_Shake"));
						}
						LERP_SETUP(global.CAM_CONTROL.transform, global.PIVOT_TUNNEL.transform, 0.5f, true, true);
					}
					else if (global.TUNNEL_LERP_STATE == "ENDING")
					{
						LERP_SETUP(global.CAM_CONTROL.transform, global.PIVOT_GAME.transform, 0.5f, true, true);
					}
				}
				
				LERP_CAMERA();
			}
			
			// Pause button: the press shrinks its child to 0.95, and the game pauses only if the
			// release is also over the button; any release clears the flag and restores the scale.
			if ((PRESSED_LEFT == false && PRESSED_RIGHT == false))
			{
				if ((Input.GetMouseButtonDown(0) == true))
				{
					if ((RAY_CHECK() == true))
					{
						HIT = GET_RAY_HITS();
						HIT_START = HIT.point;
						if ((HIT.collider.name == "PAUSE"))
						{
							PRESSED_PAUSE = true;
							global.BUTTON_PAUSE.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
						}
					}
				}
				else if ((Input.GetMouseButtonUp(0) == true && PRESSED_PAUSE == true))
				{
					if ((RAY_CHECK() == true))
					{
						HIT = GET_RAY_HITS();
						HIT_START = HIT.point;
						if ((HIT.collider.name == "PAUSE"))
						{
							PAUSE_GAME();
						}
					}
					PRESSED_PAUSE = false;
					global.BUTTON_PAUSE.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
				}
			}
		}
		else if (global.PAUSE == 1)
		{
			// State 1, the title. While the button is held, the title button under the pointer
			// shows pressed at 0.95 and the others at 1, so sliding off a button releases it
			// visually.
			if ((Input.GetMouseButton(0) == true))
			{
				if ((RAY_CHECK() == true))
				{
					HIT = GET_RAY_HITS();
					HIT_START = HIT.point;
					if ((HIT.collider.name == "BUTTON_START"))
					{
						global.BUTTON_START.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else
					{
						global.BUTTON_START.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					}
					if ((HIT.collider.name == "BUTTON_SHOP"))
					{
						global.BUTTON_SHOP.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else
					{
						global.BUTTON_SHOP.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					}
					if ((HIT.collider.name == "BUTTON_OPTIONS"))
					{
						global.BUTTON_OPTIONS.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else
					{
						global.BUTTON_OPTIONS.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					}
					if ((HIT.collider.name == "BUTTON_LEADERBOARDS"))
					{
						global.BUTTON_LEADERBOARDS.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else
					{
						global.BUTTON_LEADERBOARDS.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					}
					if ((HIT.collider.name == "BUTTON_STATS"))
					{
						global.BUTTON_STATS.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else
					{
						global.BUTTON_STATS.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					}
				}
			}
			else if ((Input.GetMouseButtonUp(0) == true && RAY_CHECK() == true))
			{
				// The && short-circuits, so the ray is cast only on the release frame; title
				// buttons act on release, not on press.
				HIT = GET_RAY_HITS();
				HIT_START = HIT.point;
				if ((HIT.collider.name == "BUTTON_START"))
				{
					// Start: the button scales back to 1 over 0.5, state 2 begins the camera move
					// on the next frame, the banner is hidden and an interstitial is requested.
					global.BUTTON_START.transform.GetChild(0).gameObject.AddComponent(typeof(scr_Scale_To));
					((scr_Scale_To)global.BUTTON_START.transform.GetChild(0).gameObject.GetComponent(typeof(scr_Scale_To))).SCALE_END = new Vector3(1, 1, 1);
					((scr_Scale_To)global.BUTTON_START.transform.GetChild(0).gameObject.GetComponent(typeof(scr_Scale_To))).DURATION = 0.5f;
					
					global.PAUSE = 2;
					global.SOUND_START.Play();
					
					global.BUTTON_START.transform.GetChild(0).transform.Find("MESH").gameObject.AddComponent(typeof(scr_Fade_To));
					((scr_Fade_To)global.BUTTON_START.transform.GetChild(0).transform.Find("MESH").gameObject.GetComponent(typeof(scr_Fade_To))).COLOR_START = new Color(1, 1, 1, 0.5f);
					((scr_Fade_To)global.BUTTON_START.transform.GetChild(0).transform.Find("MESH").gameObject.GetComponent(typeof(scr_Fade_To))).COLOR_END = new Color(0.5f, 0.5f, 0.5f, 0.5f);
					((scr_Fade_To)global.BUTTON_START.transform.GetChild(0).transform.Find("MESH").gameObject.GetComponent(typeof(scr_Fade_To))).DURATION = 0.4f;
					
					((scr_Slide)global.BUTTON_START.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(scr_Slide))).HOLD = false;
					
					HIDE_AD_BANNER();
					((scr_Ad_Controller)global.AD.GetComponent(typeof(scr_Ad_Controller))).REQUEST_INTERSTITIAL();
				}
				else if ((HIT.collider.name == "BUTTON_SHOP"))
				{
					global.BUTTON_SHOP.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					
					global.SOUND_CLICK.Play();
					
					((scr_Ad_Controller)global.AD.GetComponent(typeof(scr_Ad_Controller))).RELEASE_BANNER_TRIGGER();
					FADE_OUT(0.5f, "Shop");
				}
				else if ((HIT.collider.name == "BUTTON_OPTIONS"))
				{
					global.BUTTON_OPTIONS.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					
					global.SOUND_CLICK.Play();
					FADE_OUT(0.5f, "Options");
				}
				else if ((HIT.collider.name == "BUTTON_LEADERBOARDS"))
				{
					HIDE_AD_BANNER();
					
					global.BUTTON_LEADERBOARDS.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					
					global.SOUND_CLICK.Play();
					global.PLAY_SERVICES.SendMessage("PLAY_SERVICES_TITLE_BUTTON_PRESS");
				}
				else if ((HIT.collider.name == "BUTTON_STATS"))
				{
					global.BUTTON_STATS.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					
					global.SOUND_CLICK.Play();
					// Stats opens only once TOP_SCORES[1] is non-zero; otherwise the click sound
					// plays and nothing else happens.
					if (global.TOP_SCORES[1] != 0)
					{
						FADE_OUT(0.5f, "Stats");
					}
				}
			}
		}
		else if (global.PAUSE == 2)
		{
			// State 2 does its setup once, while LERP_FRAME is 0, and calls LERP_CAMERA every
			// frame. This needs global.TIME above 0; otherwise LERP_FRAME would stay 0 and the
			// setup, spawns included, would repeat. The player and the cop spawn, the holds on the
			// title pieces are released, and LERP_CAMERA moves the game to state 3 when it ends.
			if (LERP_FRAME == 0)
			{
				global.PLAYER = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Player", typeof(GameObject)), new Vector3(0, 1, 1180), Quaternion.identity);
				global.COP = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Cop", typeof(GameObject)), new Vector3(0, 5.9f, 1240), Quaternion.identity);
				
				((scr_Fade_Out)global.FOG_MASK.transform.GetChild(0).GetComponent(typeof(scr_Fade_Out))).HOLD = false;
				((scr_Fade_Out)global.TITLE.transform.Find("BACKGROUND").gameObject.GetComponent(typeof(scr_Fade_Out))).HOLD = false;
				((scr_Fade_Out)global.TITLE.transform.Find("GLARE1").gameObject.GetComponent(typeof(scr_Fade_Out))).HOLD = false;
				((scr_Fade_Out)global.TITLE.transform.Find("GLARE2").gameObject.GetComponent(typeof(scr_Fade_Out))).HOLD = false;
				((scr_Slide)global.TITLE.transform.Find("GLARE1").gameObject.GetComponent(typeof(scr_Slide))).HOLD = false;
				((scr_Slide)global.TITLE.transform.Find("GLARE2").gameObject.GetComponent(typeof(scr_Slide))).HOLD = false;
				((scr_Fade_Out_Text)global.TITLE_MONEY_SHADOW.GetComponent(typeof(scr_Fade_Out_Text))).HOLD = false;
				((scr_Fade_Out_Text)global.TITLE_BEST.transform.GetChild(0).gameObject.GetComponent(typeof(scr_Fade_Out_Text))).HOLD = false;
				((scr_Fade_Out_Text)global.BUTTON_SHOP.transform.GetChild(0).transform.Find("TEXT").transform.GetChild(0).gameObject.GetComponent(typeof(scr_Fade_Out_Text))).HOLD = false;
				
				// The distances come from the two pivots but are added to CAM_CONTROL, so the
				// camera travels by the pivot offset and then snaps to PIVOT_GAME.
				LERP_SETUP(global.PIVOT_TITLE.transform, global.PIVOT_GAME.transform, 4, false, true);
			}
			
			LERP_CAMERA();
		}
		else if (global.PAUSE == 3)
		{
			// The title-to-game move has ended: the arrows, the pause button and the money display
			// that the title hid come back, and the run starts.
			global.ARROW_LEFT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
			global.ARROW_RIGHT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
			global.BUTTON_PAUSE.transform.GetChild(0).transform.GetChild(0).renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
			global.MONEY_DISPLAY_COIN.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
			Color MONEY_DISPLAY_TEXT_COLOR = ((TextMesh)global.MONEY_DISPLAY_TEXT.GetComponent(typeof(TextMesh))).color;
			MONEY_DISPLAY_TEXT_COLOR.a = 1;
			((TextMesh)global.MONEY_DISPLAY_TEXT.GetComponent(typeof(TextMesh))).color = MONEY_DISPLAY_TEXT_COLOR;
			((TextMesh)global.MONEY_DISPLAY_TEXT.transform.GetChild(0).GetComponent(typeof(TextMesh))).color = MONEY_DISPLAY_TEXT_COLOR;
			// A one-frame state: play starts on the next Update.
			global.PAUSE = 0;
		}
		else if (global.PAUSE == 4)
		{
			// State 4: a straight, unsmoothed move from wherever CAM_CONTROL is to PIVOT_DEATH
			// over 4 units. The state stays 4 when the move ends, because LERP_CAMERA advances
			// only state 2.
			if (LERP_FRAME == 0)
			{
				LERP_SETUP(global.CAM_CONTROL.transform, global.PIVOT_DEATH.transform, 4, false, false);
			}
			LERP_CAMERA();
		}
		else if (global.PAUSE == 5)
		{
			// State 5. The press records the screen position and time so the release can tell a
			// tap on RED_MASK from a drag.
			if ((Input.GetMouseButtonDown(0) == true))
			{
				MOUSE_START = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				TIME_START = Time.time;
				
				if ((RAY_CHECK() == true))
				{
					HIT = GET_RAY_HITS();
					HIT_START = HIT.point;
					if ((HIT.collider.name == "DEATH_BEST"))
					{
						global.DEATH_BEST.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else if ((HIT.collider.name == "MONEY_DISPLAY"))
					{
						global.MONEY_DISPLAY.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else if ((HIT.collider.name == "BUTTON_LEADERBOARDS"))
					{
						global.BUTTON_LEADERBOARDS.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else if ((HIT.collider.name == "DEATH_CONTINUE"))
					{
						global.DEATH_CONTINUE.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
				}
			}
			else if ((Input.GetMouseButton(0) == true))
			{
				if ((RAY_CHECK() == true))
				{
					HIT = GET_RAY_HITS();
					HIT_START = HIT.point;
					if ((HIT.collider.name == "DEATH_BEST"))
					{
						global.DEATH_BEST.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else
					{
						global.DEATH_BEST.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					}
					if ((HIT.collider.name == "MONEY_DISPLAY"))
					{
						global.MONEY_DISPLAY.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else
					{
						global.MONEY_DISPLAY.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					}
					if ((HIT.collider.name == "BUTTON_LEADERBOARDS"))
					{
						global.BUTTON_LEADERBOARDS.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else
					{
						global.BUTTON_LEADERBOARDS.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					}
					if ((HIT.collider.name == "DEATH_CONTINUE"))
					{
						global.DEATH_CONTINUE.transform.GetChild(0).transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
					}
					else
					{
						global.DEATH_CONTINUE.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					}
				}
			}
			else if ((Input.GetMouseButtonUp(0) == true && RAY_CHECK() == true))
			{
				HIT = GET_RAY_HITS();
				HIT_START = HIT.point;
				// DEATH_BEST and MONEY_DISPLAY reset the run and fade to a scene; FADE_OUT sets
				// state 6, so no button input is read during the fade.
				if ((HIT.collider.name == "DEATH_BEST"))
				{
					global.DEATH_BEST.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					global.SOUND_CLICK.Play();
					RESET();
					FADE_OUT(0.5f, "Stats");
				}
				else if ((HIT.collider.name == "MONEY_DISPLAY"))
				{
					global.MONEY_DISPLAY.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					global.SOUND_CLICK.Play();
					RESET();
					FADE_OUT(0.5f, "Shop");
				}
				else if ((HIT.collider.name == "BUTTON_LEADERBOARDS"))
				{
					HIDE_AD_BANNER();
					global.BUTTON_LEADERBOARDS.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					global.SOUND_CLICK.Play();
					global.PLAY_SERVICES.SendMessage("PLAY_SERVICES_DEATH_BUTTON_PRESS");
				}
				else if ((HIT.collider.name == "DEATH_CONTINUE"))
				{
					// DEATH_CONTINUE goes straight back to the title. DESTROY_DEATH_MENU runs
					// first, and because Unity destroys objects at the end of the frame,
					// global.PREFS is still usable when RESET calls SET_PREFS.
					global.DEATH_CONTINUE.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
					DESTROY_DEATH_MENU();
					RESET();
				}
				else if ((HIT.collider.name == "RED_MASK"))
				{
					// Tap test: less than 2.5 pixels of movement on each axis and less than 0.5 s.
					// A press at (100, 200) released at (101, 201) after 0.3 s continues; a
					// release at (104, 200) does nothing.
					if ((Mathf.Abs(MOUSE_START.x - Input.mousePosition.x) < 2.5f))
					{
						if ((Mathf.Abs(MOUSE_START.y - Input.mousePosition.y) < 2.5f && (Time.time - TIME_START) < 0.5f))
						{
							DESTROY_DEATH_MENU();
							RESET();
						}
					}
				}
			}
		}
		else if (global.PAUSE == 6)
		{
		}
		else
		{
			// State -2, the exit dialog. The press picks a target and highlights a button at alpha
			// 0.1. Dragging off that button fades the highlight out over 0.3 s and sets NONE, and
			// a background press is dropped once the hit point moves more than 10 units on x or y
			// from HIT_START.
			if ((global.PAUSE == -2))
			{
				if (Input.GetMouseButtonDown(0) == true && RAY_CHECK() == true)
				{
					HIT = GET_RAY_HITS();
					HIT_START = HIT.point;
					if (HIT.collider.name == "BUTTON_NO")
					{
						ACTION = "NO";
						global.EXIT_CONFIRM.transform.Find("BUTTON_NO").renderer.material.SetColor("_TintColor", new Color(1, 1, 1, 0.1f));
					}
					else if (HIT.collider.name == "BUTTON_YES")
					{
						ACTION = "YES";
						global.EXIT_CONFIRM.transform.Find("BUTTON_YES").renderer.material.SetColor("_TintColor", new Color(1, 1, 1, 0.1f));
					}
					else
					{
						ACTION = "BACKGROUND";
					}
				}
				
				if (Input.GetMouseButton(0))
				{
					if (RAY_CHECK() == true)
					{
						HIT = GET_RAY_HITS();
						if (ACTION == "NO")
						{
							if (HIT.collider.name != "BUTTON_NO")
							{
								global.EXIT_CONFIRM.transform.Find("BUTTON_NO").gameObject.AddComponent(typeof(scr_Fade_To));
								((scr_Fade_To)global.EXIT_CONFIRM.transform.Find("BUTTON_NO").gameObject.GetComponent(typeof(scr_Fade_To))).DURATION = 0.3f;
								((scr_Fade_To)global.EXIT_CONFIRM.transform.Find("BUTTON_NO").gameObject.GetComponent(typeof(scr_Fade_To))).COLOR_START = new Color(1, 1, 1, 0.1f);
								((scr_Fade_To)global.EXIT_CONFIRM.transform.Find("BUTTON_NO").gameObject.GetComponent(typeof(scr_Fade_To))).COLOR_END = new Color(1, 1, 1, 0);
								
								ACTION = "NONE";
							}
						}
						else if (ACTION == "YES")
						{
							if (HIT.collider.name != "BUTTON_YES")
							{
								global.EXIT_CONFIRM.transform.Find("BUTTON_YES").gameObject.AddComponent(typeof(scr_Fade_To));
								((scr_Fade_To)global.EXIT_CONFIRM.transform.Find("BUTTON_YES").gameObject.GetComponent(typeof(scr_Fade_To))).DURATION = 0.3f;
								((scr_Fade_To)global.EXIT_CONFIRM.transform.Find("BUTTON_YES").gameObject.GetComponent(typeof(scr_Fade_To))).COLOR_START = new Color(1, 1, 1, 0.1f);
								((scr_Fade_To)global.EXIT_CONFIRM.transform.Find("BUTTON_YES").gameObject.GetComponent(typeof(scr_Fade_To))).COLOR_END = new Color(1, 1, 1, 0);
								
								ACTION = "NONE";
							}
						}
						else if (ACTION == "BACKGROUND")
						{
							if ((Mathf.Abs(HIT.point.x - HIT_START.x) > 10) || !(Mathf.Abs(HIT.point.y - HIT_START.y) <= 10))
							{
								ACTION = "NONE";
							}
						}
					}
				}
				else if (Input.GetMouseButtonUp(0))
				{
					// On release, YES quits, NO or a still background tap closes the dialog, and
					// NONE only clears the lock. LOCK_ESCAPE is cleared after CLOSE_EXIT_CONFIRM
					// has set it, so the next Escape press works.
					if (ACTION == "YES")
					{
						Application.Quit();
					}
					else if (ACTION != "NONE")
					{
						CLOSE_EXIT_CONFIRM();
					}
					LOCK_ESCAPE = false;
				}
				
				// Escape closes the dialog. CLOSE_EXIT_CONFIRM sets LOCK_ESCAPE, so the check
				// below, which now sees the restored state together with the same key press, can't
				// reopen it.
				if ((Input.GetKeyDown(KeyCode.Escape) == true))
				{
					CLOSE_EXIT_CONFIRM();
				}
			}
		}
		
		// Escape in any other state opens the dialog.
		if ((global.PAUSE != -2 && (Input.GetKeyDown(KeyCode.Escape) == true)))
		{
			OPEN_EXIT_CONFIRM();
		}
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			LOCK_ESCAPE = false;
		}
	}

	/// <summary>
	/// Prepares the globals for a new run without changing PAUSE, so callers set the next state
	/// through FADE_OUT or DESTROY_DEATH_MENU. A positive INTERSTITIAL_TIMER shows one interstitial
	/// and is then zeroed, so a second RESET shows none until the timer is positive again.
	/// </summary>
	public virtual void RESET()
	{
		if (global.INTERSTITIAL_TIMER > 0)
		{
			((scr_Ad_Controller)global.AD.GetComponent(typeof(scr_Ad_Controller))).SHOW_INTERSTITIAL();
			global.INTERSTITIAL_TIMER = 0;
		}
		
		// Each value is copied from its *_RESET partner, and then SET_PREFS is called on the prefs
		// object.
		global.DIFFICULTY = global.DIFFICULTY_RESET;
		global.SPEED = global.SPEED_RESET;
		global.TIME = global.TIME_RESET;
		global.FRAME_SPEED = global.FRAME_SPEED_RESET;
		global.AD_COUNT = global.AD_COUNT_RESET;
		
		global.PI = global.PI_RESET;
		global.LANE1 = global.LANE1_RESET;
		global.LANE2 = global.LANE2_RESET;
		global.LANE3 = global.LANE3_RESET;
		
		global.LANE = global.LANE_RESET;
		global.LANE_CHANGE_DIRECTION = global.LANE_CHANGE_DIRECTION_RESET;
		global.LANE_CHANGE_DURATION = global.LANE_CHANGE_DURATION_RESET;
		global.LANE_TARGET = global.LANE_TARGET_RESET;
		
		global.HEALTH = global.HEALTH_RESET;
		global.TUNNEL_COUNT = global.TUNNEL_COUNT_RESET;
		
		global.BANK = global.BANK_RESET;
		global.BANK_SPEED = global.BANK_SPEED_RESET;
		global.BANK_FRICTION = global.BANK_FRICTION_RESET;
		
		global.SCORE = global.SCORE_RESET;
		global.PICKUP_WAIT = global.PICKUP_WAIT_RESET;
		global.SHIELD_TIMER = global.SHIELD_TIMER_RESET;
		
		((scr_Prefs)global.PREFS.GetComponent(typeof(scr_Prefs))).SET_PREFS();
	}

	/// <summary>
	/// Callers set LANE_CHANGE_DIRECTION to -1 or 1 first. The lane index moves by that amount, and
	/// the spring restarts from the player's current x toward LANE × 25, so the targets are -25, 0
	/// or 25. A change made mid-swing therefore carries on from where the player is shown.
	/// </summary>
	public virtual void BEGIN_LANE_CHANGE()
	{
		BANK_MOMENTUM = 0;
		BANK_FRICTION = 1;
		
		global.LANE += global.LANE_CHANGE_DIRECTION;
		global.LANE_CHANGE_DIRECTION = 0;
		LANE_TARGET = global.LANE * 25;
		LANE_MOMENTUM = 0;
		LANE_FRICTION = 1;
		LANE_X = global.PLAYER.transform.position.x;
	}

	/// <summary>
	/// Readies a camera move for LERP_CAMERA: it stores both transforms, clears every step and
	/// running total, and takes per-axis differences of world position and of local euler angles.
	/// </summary>
	public virtual void LERP_SETUP(Transform START, Transform END, float DURATION, bool SMOOTH_IN, bool SMOOTH_OUT)
	{
		LERP_START = START;
		LERP_END = END;
		
		LERP_FRAME = 0;
		LERP_TIME = 0;
		LERP_STEP_X_DISTANCE = 0;
		LERP_STEP_Y_DISTANCE = 0;
		LERP_STEP_Z_DISTANCE = 0;
		LERP_STEP_X_ROTATION = 0;
		LERP_STEP_Y_ROTATION = 0;
		LERP_STEP_Z_ROTATION = 0;
		LERP_DELTA_X_DISTANCE = 0;
		LERP_DELTA_Y_DISTANCE = 0;
		LERP_DELTA_Z_DISTANCE = 0;
		LERP_DELTA_X_ROTATION = 0;
		LERP_DELTA_Y_ROTATION = 0;
		LERP_DELTA_Z_ROTATION = 0;
		LERP_X_ROT_NEW = 0;
		LERP_Y_ROT_NEW = 0;
		LERP_Z_ROT_NEW = 0;
		
		LERP_DISTANCE_X = END.position.x - START.position.x;
		LERP_DISTANCE_Y = END.position.y - START.position.y;
		LERP_DISTANCE_Z = END.position.z - START.position.z;
		LERP_ROTATION_X = END.localEulerAngles.x - START.localEulerAngles.x;
		LERP_ROTATION_Y = END.localEulerAngles.y - START.localEulerAngles.y;
		LERP_ROTATION_Z = END.localEulerAngles.z - START.localEulerAngles.z;
		LERP_DURATION = DURATION;
		LERP_SMOOTH_IN = SMOOTH_IN;
		LERP_SMOOTH_OUT = SMOOTH_OUT;
	}

	/// <summary>
	/// Advances the current move by global.TIME and applies one increment. Each curve gives how
	/// much of the total D should be done at time t of duration T. Taking global.PI as π: no
	/// smoothing gives D·t/T; smooth-out only gives D·sin(πt/2T), fast then slow; smooth-in only
	/// gives D·(1 − cos(πt/2T)), slow then fast; both give D/2·(1 − cos(πt/T)), slow at each end.
	/// Every curve reaches D at t = T.
	/// </summary>
	public virtual void LERP_CAMERA()
	{
		LERP_FRAME += global.TIME;
		LERP_TIME = LERP_FRAME;
		// While t ≤ T an increment is applied; the first call past T snaps to LERP_END instead,
		// which removes any leftover error.
		if (LERP_TIME <= LERP_DURATION)
		{
			if (!(LERP_SMOOTH_IN))
			{
				if (!(LERP_SMOOTH_OUT))
				{
					LERP_STEP_X_DISTANCE = (LERP_DISTANCE_X / LERP_DURATION) * LERP_TIME;
					LERP_STEP_Y_DISTANCE = (LERP_DISTANCE_Y / LERP_DURATION) * LERP_TIME;
					LERP_STEP_Z_DISTANCE = (LERP_DISTANCE_Z / LERP_DURATION) * LERP_TIME;
					LERP_STEP_X_ROTATION = (LERP_ROTATION_X / LERP_DURATION) * LERP_TIME;
					LERP_STEP_Y_ROTATION = (LERP_ROTATION_Y / LERP_DURATION) * LERP_TIME;
					LERP_STEP_Z_ROTATION = (LERP_ROTATION_Z / LERP_DURATION) * LERP_TIME;
				}
				else
				{
					LERP_STEP_X_DISTANCE = LERP_DISTANCE_X * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) - (global.PI * 0.5f));
					LERP_STEP_Y_DISTANCE = LERP_DISTANCE_Y * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) - (global.PI * 0.5f));
					LERP_STEP_Z_DISTANCE = LERP_DISTANCE_Z * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) - (global.PI * 0.5f));
					LERP_STEP_X_ROTATION = LERP_ROTATION_X * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) - (global.PI * 0.5f));
					LERP_STEP_Y_ROTATION = LERP_ROTATION_Y * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) - (global.PI * 0.5f));
					LERP_STEP_Z_ROTATION = LERP_ROTATION_Z * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) - (global.PI * 0.5f));
				}
			}
			else
			{
				if (!(LERP_SMOOTH_OUT))
				{
					LERP_STEP_X_DISTANCE = (LERP_DISTANCE_X * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) + global.PI)) + LERP_DISTANCE_X;
					LERP_STEP_Y_DISTANCE = (LERP_DISTANCE_Y * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) + global.PI)) + LERP_DISTANCE_Y;
					LERP_STEP_Z_DISTANCE = (LERP_DISTANCE_Z * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) + global.PI)) + LERP_DISTANCE_Z;
					LERP_STEP_X_ROTATION = (LERP_ROTATION_X * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) + global.PI)) + LERP_ROTATION_X;
					LERP_STEP_Y_ROTATION = (LERP_ROTATION_Y * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) + global.PI)) + LERP_ROTATION_Y;
					LERP_STEP_Z_ROTATION = (LERP_ROTATION_Z * Mathf.Cos((LERP_TIME / ((LERP_DURATION * 2) / global.PI)) + global.PI)) + LERP_ROTATION_Z;
				}
				else
				{
					LERP_STEP_X_DISTANCE = ((LERP_DISTANCE_X / 2) * Mathf.Cos((LERP_TIME / (LERP_DURATION / global.PI)) + global.PI)) + (LERP_DISTANCE_X / 2);
					LERP_STEP_Y_DISTANCE = ((LERP_DISTANCE_Y / 2) * Mathf.Cos((LERP_TIME / (LERP_DURATION / global.PI)) + global.PI)) + (LERP_DISTANCE_Y / 2);
					LERP_STEP_Z_DISTANCE = ((LERP_DISTANCE_Z / 2) * Mathf.Cos((LERP_TIME / (LERP_DURATION / global.PI)) + global.PI)) + (LERP_DISTANCE_Z / 2);
					LERP_STEP_X_ROTATION = ((LERP_ROTATION_X / 2) * Mathf.Cos((LERP_TIME / (LERP_DURATION / global.PI)) + global.PI)) + (LERP_ROTATION_X / 2);
					LERP_STEP_Y_ROTATION = ((LERP_ROTATION_Y / 2) * Mathf.Cos((LERP_TIME / (LERP_DURATION / global.PI)) + global.PI)) + (LERP_ROTATION_Y / 2);
					LERP_STEP_Z_ROTATION = ((LERP_ROTATION_Z / 2) * Mathf.Cos((LERP_TIME / (LERP_DURATION / global.PI)) + global.PI)) + (LERP_ROTATION_Z / 2);
				}
			}
			// The step becomes the curve value minus what has been applied so far, and then the
			// total catches up. Linear with D 10, T 4 and TIME 1: t 1 gives a step of 2.5 and a
			// total of 2.5; t 2 gives another 2.5, for a total of 5.
			LERP_STEP_X_DISTANCE -= LERP_DELTA_X_DISTANCE;
			LERP_STEP_Y_DISTANCE -= LERP_DELTA_Y_DISTANCE;
			LERP_STEP_Z_DISTANCE -= LERP_DELTA_Z_DISTANCE;
			LERP_STEP_X_ROTATION -= LERP_DELTA_X_ROTATION;
			LERP_STEP_Y_ROTATION -= LERP_DELTA_Y_ROTATION;
			LERP_STEP_Z_ROTATION -= LERP_DELTA_Z_ROTATION;
			LERP_DELTA_X_DISTANCE += LERP_STEP_X_DISTANCE;
			LERP_DELTA_Y_DISTANCE += LERP_STEP_Y_DISTANCE;
			LERP_DELTA_Z_DISTANCE += LERP_STEP_Z_DISTANCE;
			LERP_DELTA_X_ROTATION += LERP_STEP_X_ROTATION;
			LERP_DELTA_Y_ROTATION += LERP_STEP_Y_ROTATION;
			LERP_DELTA_Z_ROTATION += LERP_STEP_Z_ROTATION;
			
			// Steps are scaled by FRAME_SPEED, so the path covers exactly D only when FRAME_SPEED
			// is 1, and the snap at the end closes any gap. Rotate turns in local space by
			// default, around the camera's own axes.
			float CAM_X = global.CAM_CONTROL.transform.position.x + (LERP_STEP_X_DISTANCE * global.FRAME_SPEED);
			Vector3 CAM_POSITION_X = global.CAM_CONTROL.transform.position;
			CAM_POSITION_X.x = CAM_X;
			global.CAM_CONTROL.transform.position = CAM_POSITION_X;
			float CAM_Y = global.CAM_CONTROL.transform.position.y + (LERP_STEP_Y_DISTANCE * global.FRAME_SPEED);
			Vector3 CAM_POSITION_Y = global.CAM_CONTROL.transform.position;
			CAM_POSITION_Y.y = CAM_Y;
			global.CAM_CONTROL.transform.position = CAM_POSITION_Y;
			float CAM_Z = global.CAM_CONTROL.transform.position.z + (LERP_STEP_Z_DISTANCE * global.FRAME_SPEED);
			Vector3 CAM_POSITION_Z = global.CAM_CONTROL.transform.position;
			CAM_POSITION_Z.z = CAM_Z;
			global.CAM_CONTROL.transform.position = CAM_POSITION_Z;
			global.CAM_CONTROL.transform.Rotate(LERP_STEP_X_ROTATION * global.FRAME_SPEED, LERP_STEP_Y_ROTATION * global.FRAME_SPEED, LERP_STEP_Z_ROTATION * global.FRAME_SPEED);
		}
		else
		{
			// Ends the move: state 2 moves on to 3, and TUNNEL_LERP_STATE returns to INACTIVE
			// after every move, not only tunnel moves. Setting LERP_FRAME to 0 lets the next setup
			// run.
			global.CAM_CONTROL.transform.position = LERP_END.position;
			global.CAM_CONTROL.transform.rotation = LERP_END.rotation;
			LERP_FRAME = 0;
			if (global.PAUSE == 2)
			{
				global.PAUSE = 3;
			}
			global.TUNNEL_LERP_STATE = "INACTIVE";
		}
	}

	public virtual RaycastHit GET_RAY_HITS()
	{
		// Casts again rather than reusing RAY_CHECK's result, from the mouse through this object's
		// camera, up to 1000 units.
		RAY = camera.ScreenPointToRay(Input.mousePosition);
				RAY_HITS = Physics.RaycastAll(RAY, 1000);
		// Callers must check RAY_CHECK first. An empty hit array would make this index fail.
		// RaycastAll lists hits in no set order, so the nearest, the one in front, is taken.
		RaycastHit NEAREST = RAY_HITS[0];
		foreach (RaycastHit RAY_HIT in RAY_HITS) if (RAY_HIT.distance < NEAREST.distance) NEAREST = RAY_HIT;
		return NEAREST;
	}

	/// <summary>
	/// True when the pointer ray hits any collider within 1000 units; the hit array stays in
	/// RAY_HITS.
	/// </summary>
	public virtual bool RAY_CHECK()
	{
		RAY = camera.ScreenPointToRay(Input.mousePosition);
				RAY_HITS = Physics.RaycastAll(RAY, 1000);
		return RAY_HITS.Length > 0;
	}

	/// <summary>
	/// Hands the scene change to a scr_Fade_In on FADER, which gets the destination name and starts
	/// from transparent black, and enters state 6. No state branch reads input there, though the
	/// Escape check at the end of Update still runs.
	/// </summary>
	public virtual void FADE_OUT(float DURATION, string GOTO)
	{
		if (GOTO == "Shop")
		{
			HIDE_AD_BANNER();
		}
		
		global.FADER.renderer.material = (Material)Resources.Load("Materials/mat_Black", typeof(Material));
		global.FADER.renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0));
		
		global.FADER.AddComponent(typeof(scr_Fade_In));
		((scr_Fade_In)global.FADER.GetComponent(typeof(scr_Fade_In))).DURATION = DURATION;
		((scr_Fade_In)global.FADER.GetComponent(typeof(scr_Fade_In))).GOTO = GOTO;
		
		global.PAUSE = 6;
	}

	/// <summary>
	/// Hides the banner, releases its trigger and records that no banner is showing.
	/// </summary>
	public virtual void HIDE_AD_BANNER()
	{
		((scr_Ad_Controller)global.AD.GetComponent(typeof(scr_Ad_Controller))).HIDE_BANNER();
		((scr_Ad_Controller)global.AD.GetComponent(typeof(scr_Ad_Controller))).RELEASE_BANNER_TRIGGER();
		global.AD_SHOWING = false;
	}

	/// <summary>
	/// Does nothing while LOCK_ESCAPE is set. If no EXIT_CONFIRM object exists, it saves the state,
	/// freezes a state-4 crash by saving the truck's velocities, making the truck kinematic and
	/// pausing the explosion, then builds the dialog under the camera at PIVOT_EXIT_CONFIRM and
	/// pauses all audio. The lock is set in either case.
	/// </summary>
	public virtual void OPEN_EXIT_CONFIRM()
	{
		if (!(LOCK_ESCAPE))
		{
			if (GameObject.Find("EXIT_CONFIRM") == null)
			{
				LAST_PAUSE = global.PAUSE;
				if (LAST_PAUSE == 4)
				{
					if (global.HIT_TRUCK != null)
					{
						HIT_TRUCK_VELOCITY = global.HIT_TRUCK.rigidbody.velocity;
						HIT_TRUCK_ANGULAR_VELOCITY = global.HIT_TRUCK.rigidbody.angularVelocity;
						global.HIT_TRUCK.rigidbody.isKinematic = true;
					}
					
					global.PLAYER_EXPLOSION.transform.GetChild(0).particleSystem.Pause();
				}
				
				global.PAUSE = -2;
				
				global.EXIT_CONFIRM = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Exit_Confirm", typeof(GameObject)));
				// The name lets the GameObject.Find check above detect a dialog that is already
				// open.
				global.EXIT_CONFIRM.name = "EXIT_CONFIRM";
				global.EXIT_CONFIRM.transform.Find("EXIT_FADE").renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0));
				global.EXIT_CONFIRM.transform.parent = global.CAMERA.transform;
				global.EXIT_CONFIRM.transform.localPosition = global.CAMERA.transform.Find("PIVOT_EXIT_CONFIRM").transform.localPosition;
				global.EXIT_CONFIRM.transform.localScale = global.CAMERA.transform.Find("PIVOT_EXIT_CONFIRM").transform.localScale;
				global.EXIT_CONFIRM.transform.eulerAngles = global.CAMERA.transform.Find("PIVOT_EXIT_CONFIRM").transform.eulerAngles;
				
				// The same 1 × 64 against 2 × 32 text sizing as in Start.
				if (global.OPTIONS_GRAPHICS == true)
				{
					((TextMesh)global.EXIT_CONFIRM.transform.Find("TEXT").GetComponent(typeof(TextMesh))).characterSize = 1;
					((TextMesh)global.EXIT_CONFIRM.transform.Find("TEXT").GetComponent(typeof(TextMesh))).fontSize = 64;
				}
				else
				{
					((TextMesh)global.EXIT_CONFIRM.transform.Find("TEXT").GetComponent(typeof(TextMesh))).characterSize = 2;
					((TextMesh)global.EXIT_CONFIRM.transform.Find("TEXT").GetComponent(typeof(TextMesh))).fontSize = 32;
				}
				
				AudioListener.pause = true;
			}
			LOCK_ESCAPE = true;
		}
	}

	/// <summary>
	/// Undoes OPEN_EXIT_CONFIRM: a frozen truck gets its velocities back and is woken, the
	/// explosion plays again, and the saved state returns.
	/// </summary>
	public virtual void CLOSE_EXIT_CONFIRM()
	{
		if (!(LOCK_ESCAPE))
		{
			if (LAST_PAUSE == 4)
			{
				if (global.HIT_TRUCK != null)
				{
					global.HIT_TRUCK.rigidbody.isKinematic = false;
					global.HIT_TRUCK.rigidbody.velocity = (Vector3)HIT_TRUCK_VELOCITY;
					global.HIT_TRUCK.rigidbody.angularVelocity = (Vector3)HIT_TRUCK_ANGULAR_VELOCITY;
					global.HIT_TRUCK.rigidbody.WakeUp();
				}
				
				global.PLAYER_EXPLOSION.transform.GetChild(0).particleSystem.Play();
			}
			
			global.PAUSE = (int)LAST_PAUSE;
			
			// A game that was paused before the dialog opened stays silent until UNPAUSE_GAME.
			if (global.PAUSE != -1)
			{
				AudioListener.pause = false;
			}
			
			Destroy(global.EXIT_CONFIRM);
			// Locks Escape so the same press can't reopen the dialog in this frame.
			LOCK_ESCAPE = true;
		}
	}

	/// <summary>
	/// Tears down the finished run and returns to the title: the run's objects, the pivots and the
	/// prefs object are destroyed, a new spawner is made and state 1 is set.
	/// </summary>
	public virtual void DESTROY_DEATH_MENU()
	{
		Destroy(global.DEATH);
		Destroy(global.CAM_CONTROL);
		Destroy(global.SOUND);
		Destroy(global.PLAYER_EXPLOSION);
		Destroy(global.RED_MASK);
		Destroy(global.SKULL);
		// The finished run's world goes too, so the new spawner's is the only one.
		Destroy(global.SPAWNER);
		Destroy(global.TITLE);
		Destroy(global.PROPS);
		Destroy(global.COP);
		Destroy(global.PLAYER);
		Destroy(global.PIVOT_GAME);
		Destroy(global.PIVOT_TITLE);
		Destroy(global.PIVOT_TUNNEL);
		Destroy(global.BACKGROUND);
		Destroy(global.PREFS);
		
		global.SPAWNER = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Spawner", typeof(GameObject)));
		global.PAUSE = 1;
		
		// Destroy is deferred to the end of the frame, so code that runs later in this frame still
		// finds these objects.
		Destroy(global.CAMERA);
	}

	/// <summary>
	/// Enters state -1: it shows the resume text, dims the view with the mask at alpha 0.25, sets
	/// SLOW_MOTION, pauses audio and pauses the particle systems found by tag. HURT's two effects
	/// are paused only at HEALTH 1. Tags are searched on every call, so UNPAUSE_GAME also finds
	/// objects spawned in the meantime.
	/// </summary>
	public virtual void PAUSE_GAME()
	{
		global.PAUSE = -1;
		
		Color TAP_TO_RESUME_COLOR = ((TextMesh)global.TAP_TO_RESUME.GetComponent(typeof(TextMesh))).color;
		TAP_TO_RESUME_COLOR.a = 1;
		((TextMesh)global.TAP_TO_RESUME.GetComponent(typeof(TextMesh))).color = TAP_TO_RESUME_COLOR;
		global.PAUSE_MASK.renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0.25f));
		
		global.SLOW_MOTION = 1;
		
		AudioListener.pause = true;
		
		if (global.HEALTH == 1)
		{
			global.HURT.transform.GetChild(0).particleSystem.Pause();
			global.HURT.transform.GetChild(1).particleSystem.Pause();
		}
		
		global.EXPLOSIONS = GameObject.FindGameObjectsWithTag("EXPLOSION");
		foreach (GameObject EXPLOSION in global.EXPLOSIONS)
		{
			EXPLOSION.transform.GetChild(0).particleSystem.Pause();
		}
		
		global.PIPE_SMOKE = GameObject.FindGameObjectsWithTag("PIPE_SMOKE");
		foreach (GameObject SMOKE in global.PIPE_SMOKE)
		{
			SMOKE.particleSystem.Pause();
		}
	}

	/// <summary>
	/// Reverses PAUSE_GAME step by step and returns to state 0.
	/// </summary>
	public virtual void UNPAUSE_GAME()
	{
		global.PAUSE = 0;
		
		Color TAP_TO_RESUME_COLOR = ((TextMesh)global.TAP_TO_RESUME.GetComponent(typeof(TextMesh))).color;
		TAP_TO_RESUME_COLOR.a = 0;
		((TextMesh)global.TAP_TO_RESUME.GetComponent(typeof(TextMesh))).color = TAP_TO_RESUME_COLOR;
		global.PAUSE_MASK.renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0));
		
		global.SLOW_MOTION = 0;
		
		AudioListener.pause = false;
		
		if (global.HEALTH == 1)
		{
			global.HURT.transform.GetChild(0).gameObject.particleSystem.Play();
			global.HURT.transform.GetChild(1).gameObject.particleSystem.Play();
		}
		
		global.EXPLOSIONS = GameObject.FindGameObjectsWithTag("EXPLOSION");
		foreach (GameObject EXPLOSION in global.EXPLOSIONS)
		{
			EXPLOSION.transform.GetChild(0).gameObject.particleSystem.Play();
		}
		
		global.PIPE_SMOKE = GameObject.FindGameObjectsWithTag("PIPE_SMOKE");
		foreach (GameObject SMOKE in global.PIPE_SMOKE)
		{
			SMOKE.particleSystem.Play();
		}
	}

	/// <summary>
	/// In states -1 and -2 the audio is paused again when focus changes, so the app stays silent
	/// while the game is held.
	/// </summary>
	public virtual void OnApplicationFocus()
	{
		if (global.PAUSE < 0)
		{
			AudioListener.pause = true;
		}
	}

	/// <summary>
	/// Same rule as on focus change: a paused game or an open exit dialog keeps the audio paused.
	/// </summary>
	public virtual void OnApplicationPause()
	{
		if (global.PAUSE < 0)
		{
			AudioListener.pause = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
