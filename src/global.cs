/*
 * Holds the game's shared state as public static fields on one MonoBehaviour, so any script reads
 * and writes the same values through the class name without needing a component reference. The
 * other scripts here steer themselves by PAUSE and count with FPS_RATIO or TIME. They claim spawn
 * lanes through LANE1 to LANE3 and their timers, parent spawned props under PROPS, and gate every
 * ad call on REMOVE_ADS. Many fields come paired with a _RESET field that copies the starting
 * value once, when the type is initialized. Statics are not reset by loading a scene, so these
 * values carry over between scenes.
 */
using UnityEngine;

/// <summary>
/// Unity does not serialize static fields, so the NonSerialized marks change nothing: none of this
/// state is stored with a scene or prefab, and every value starts from the initializers written
/// here.
/// </summary>
[System.Serializable]
public class global : MonoBehaviour {
	// General
	[System.NonSerialized]public static float DIFFICULTY=10;
	/// <summary>
	/// Static initializers run in textual order, so DIFFICULTY is already 10 here and the copy is
	/// 10. As a value copy it keeps 10 when DIFFICULTY changes later.
	/// </summary>
	[System.NonSerialized]public static float DIFFICULTY_RESET = DIFFICULTY;
	/// <summary>
	/// TIME has no initializer and starts at 0. scr_Camera_Shake adds it once per running frame
	/// toward its DURATION, and scr_Alert adds TIME*30 per paused frame to its blink counter.
	/// </summary>
	[System.NonSerialized]public static float TIME;
	/// <summary>
	/// TIME has no initializer yet, so this copy is 0.
	/// </summary>
	[System.NonSerialized]public static float TIME_RESET = TIME;
	[System.NonSerialized]public static float SPEED=20;
	[System.NonSerialized]public static float SPEED_RESET = SPEED;
	[System.NonSerialized]public static bool FORCE_LOW_GRAPHICS = false;
	/// <summary>
	/// Scales each per-frame step of the counters shown here: alert COUNT and HOLD, plus the ad
	/// BANNER_DELAY and INTERSTITIAL_TIMER. It starts at 0, and while it is 0 those counters do not
	/// move.
	/// </summary>
	[System.NonSerialized]public static float FPS_RATIO;
	[System.NonSerialized]public static float FPS_AVERAGE;
	[System.NonSerialized]public static float FRAME_SPEED;
	/// <summary>
	/// FRAME_SPEED has no initializer, so this copy is 0.
	/// </summary>
	[System.NonSerialized]public static float FRAME_SPEED_RESET = FRAME_SPEED;
	[System.NonSerialized]public static float SLOW_MOTION;

	// Ads
	[System.NonSerialized]public static float AD_COUNT = 16;
	[System.NonSerialized]public static float AD_COUNT_RESET = AD_COUNT;

	// Math
	[System.NonSerialized]public static float PI = 3.1415927f;
	/// <summary>
	/// 3.1415927f rounds to the float nearest pi, the same value as Mathf.PI, and PI_RESET copies
	/// it.
	/// </summary>
	[System.NonSerialized]public static float PI_RESET = PI;

	// Lanes
	[System.NonSerialized]public static bool LANE1 = false;
	/// <summary>
	/// LANE1 to LANE3 mark lanes claimed by a pending alert. scr_Alert.Start sets one flag, and the
	/// alert clears it when its prop spawns. A new alert that finds all three true destroys itself.
	/// </summary>
	[System.NonSerialized]public static bool LANE1_RESET = LANE1;
	[System.NonSerialized]public static bool LANE2 = false;
	[System.NonSerialized]public static bool LANE2_RESET = LANE2;
	[System.NonSerialized]public static bool LANE3 = false;
	[System.NonSerialized]public static bool LANE3_RESET = LANE3;
	[System.NonSerialized]public static string LANE1_TYPE = "";
	[System.NonSerialized]public static string LANE2_TYPE = "";
	[System.NonSerialized]public static string LANE3_TYPE = "";
	/// <summary>
	/// While an alert in lane N is counting, scr_Alert copies its COUNT here every running frame.
	/// Nothing in scr_Alert sets it back to 0, so it keeps the last alert's final count.
	/// </summary>
	[System.NonSerialized]public static float LANE1_TIMER = 0;
	[System.NonSerialized]public static float LANE2_TIMER = 0;
	[System.NonSerialized]public static float LANE3_TIMER = 0;

	// Player
	[System.NonSerialized]public static float LANE = LANE_RESET;
	/// <summary>
	/// LANE above read LANE_RESET before that field's own initializer ran, so it got the default 0.
	/// LANE and LANE_RESET both start at 0.
	/// </summary>
	[System.NonSerialized]public static float LANE_RESET = LANE;
	/// <summary>
	/// Same forward read as LANE, so both fields of this pair start at 0. The QUEUE and LANE_TARGET
	/// pairs and the TUNNEL_COUNT, BANK, SCORE and PICKUP_WAIT pairs below also start at 0.
	/// </summary>
	[System.NonSerialized]public static float LANE_CHANGE_DIRECTION = LANE_CHANGE_DIRECTION_RESET;
	[System.NonSerialized]public static float LANE_CHANGE_DIRECTION_RESET = LANE_CHANGE_DIRECTION;
	[System.NonSerialized]public static float LANE_CHANGE_DIRECTION_QUEUE = LANE_CHANGE_DIRECTION_QUEUE_RESET;
	[System.NonSerialized]public static float LANE_CHANGE_DIRECTION_QUEUE_RESET = LANE_CHANGE_DIRECTION_QUEUE;
	/// <summary>
	/// Starts at 0.2, and the _RESET copy keeps 0.2.
	/// </summary>
	[System.NonSerialized]public static float LANE_CHANGE_DURATION = 0.2f;
	[System.NonSerialized]public static float LANE_CHANGE_DURATION_RESET = LANE_CHANGE_DURATION;
	[System.NonSerialized]public static float LANE_TARGET = LANE_TARGET_RESET;
	[System.NonSerialized]public static float LANE_TARGET_RESET = LANE_TARGET;
	/// <summary>
	/// Starts at 2, and HEALTH_RESET keeps that 2.
	/// </summary>
	[System.NonSerialized]public static float HEALTH = 2;
	[System.NonSerialized]public static float HEALTH_RESET = HEALTH;
	[System.NonSerialized]public static float TUNNEL_COUNT = TUNNEL_COUNT_RESET;
	[System.NonSerialized]public static float TUNNEL_COUNT_RESET = TUNNEL_COUNT;
	[System.NonSerialized]public static float BANK = BANK_RESET;
	[System.NonSerialized]public static float BANK_RESET = BANK;
	[System.NonSerialized]public static float BANK_SPEED = 1;
	[System.NonSerialized]public static float BANK_SPEED_RESET = BANK_SPEED;
	[System.NonSerialized]public static float BANK_FRICTION = 1;
	[System.NonSerialized]public static float BANK_FRICTION_RESET = BANK_FRICTION;
	[System.NonSerialized]public static float SCORE = SCORE_RESET;
	[System.NonSerialized]public static float SCORE_RESET = SCORE;
	[System.NonSerialized]public static float PICKUP_WAIT = PICKUP_WAIT_RESET;
	[System.NonSerialized]public static float PICKUP_WAIT_RESET = PICKUP_WAIT;
	[System.NonSerialized]public static float SHIELD_TIMER;
	/// <summary>
	/// Has no initializer of its own, so it is 0, like SHIELD_TIMER.
	/// </summary>
	[System.NonSerialized]public static float SHIELD_TIMER_RESET;

	// Screen
	[System.NonSerialized]public static float SCREEN_HEIGHT;
	/// <summary>
	/// Screen size and aspect fields have no initializers and read 0 until something assigns them.
	/// </summary>
	[System.NonSerialized]public static float SCREEN_WIDTH;
	/// <summary>
	/// scr_Ad_Controller sets this true in SHOW_BANNER and false in HIDE_BANNER, in each case only
	/// when REMOVE_ADS is false.
	/// </summary>
	[System.NonSerialized]public static bool AD_SHOWING = false;
	/// <summary>
	/// While true, every scr_Ad_Controller method skips its SendMessage call, and its Update skips
	/// both countdowns. AD_SHOWING and the timers then keep their current values.
	/// </summary>
	[System.NonSerialized]public static bool REMOVE_ADS = false;
	/// <summary>
	/// scr_Ad_Controller counts this down by FPS_RATIO each frame while PAUSE is 1 or 5. It shows
	/// an interstitial once the value drops to 1 or below, and then sets it to 0, which means
	/// nothing is pending.
	/// </summary>
	[System.NonSerialized]public static float INTERSTITIAL_TIMER = 0;
	[System.NonSerialized]public static float SCREEN_ASPECT;
	[System.NonSerialized]public static float STRETCH_ASPECT;

	// Tunnel
	[System.NonSerialized]public static int PAUSE = 1;
	/// <summary>
	/// PAUSE is read as a state code and starts at 1. At 0 alerts advance, at -1 they blink in
	/// place, at 4 they destroy themselves, and at 1 or 5 the ad controller counts down. Camera
	/// shake and tilt run for any value of 0 or more.
	/// </summary>
	[System.NonSerialized]public static int PAUSE_RESET = PAUSE;
	[System.NonSerialized]public static string TUNNEL_LERP_STATE = "INACTIVE";
	/// <summary>
	/// TUNNEL_LERP_STATE and TUNNEL_STATE begin as "INACTIVE", and their _RESET copies keep that
	/// string.
	/// </summary>
	[System.NonSerialized]public static string TUNNEL_LERP_STATE_RESET = TUNNEL_LERP_STATE;
	[System.NonSerialized]public static string TUNNEL_STATE = "INACTIVE";
	[System.NonSerialized]public static string TUNNEL_STATE_RESET = TUNNEL_STATE;

	// Init
	[System.NonSerialized]public static bool GAME_INITIALIZED = false;
	[System.NonSerialized]public static bool UNIBILL_INITIALIZED = false;
	[System.NonSerialized]public static bool PC_MODE = false;
	[System.NonSerialized]public static bool GOD_MODE = false;
	[System.NonSerialized]public static bool MUTE_MODE = false;
	[System.NonSerialized]public static AudioListener LISTENER;

	// Audio
	[System.NonSerialized]public static float[] SOUND_VOLUME_ARRAY;
	/// <summary>
	/// These arrays have no initializers, and neither do the AudioSource and GameObject references
	/// and the shop and medal arrays below. They are null until assigned, and indexing or
	/// dereferencing them before that throws.
	/// </summary>
	[System.NonSerialized]public static float[] MUSIC_VOLUME_ARRAY;	
	[System.NonSerialized]public static AudioSource SOUND_MUSIC;
	[System.NonSerialized]public static AudioSource SOUND_START;
	[System.NonSerialized]public static AudioSource SOUND_MONEY;
	[System.NonSerialized]public static AudioSource SOUND_MONEY2;
	[System.NonSerialized]public static AudioSource SOUND_DEATH;
	[System.NonSerialized]public static AudioSource SOUND_EXPLOSION1;
	[System.NonSerialized]public static AudioSource SOUND_EXPLOSION2;
	[System.NonSerialized]public static AudioSource SOUND_THUD;
	[System.NonSerialized]public static AudioSource SOUND_DEATH_EXPLOSION;
	[System.NonSerialized]public static AudioSource SOUND_HEALTH;
	[System.NonSerialized]public static AudioSource SOUND_SHIELD;
	[System.NonSerialized]public static AudioSource SOUND_TUNNEL;
	[System.NonSerialized]public static AudioSource SOUND_PURCHASE;
	[System.NonSerialized]public static AudioSource SOUND_CLICK;
	[System.NonSerialized]public static AudioSource SOUND_ADD_MONEY;
	[System.NonSerialized]public static AudioSource[] ALL_AUDIO;

	// Save
	[System.NonSerialized]public static int MONEY;
	[System.NonSerialized]public static int RUN_MONEY;
	[System.NonSerialized]public static int BEST_SCORE;

	// Shop
	[System.NonSerialized]public static bool SHOP_SETUP = false;
	[System.NonSerialized]public static GameObject[] SHOP_ITEM_ARRAY;
	[System.NonSerialized]public static string SHOP_MODE;
	[System.NonSerialized]public static float SHOP_OFFSET = 0;

	/// <summary>
	/// Per-section shop counts are stored as float, as are the *_SELECTED fields. Using either as
	/// an array size or index needs a cast to int.
	/// </summary>
	[System.NonSerialized]public static float SHOP_CARS_AMOUNT = 17;
	[System.NonSerialized]public static float SHOP_LIGHTS_AMOUNT = 10;
	[System.NonSerialized]public static float SHOP_FOG_AMOUNT = 10;
	[System.NonSerialized]public static float SHOP_MORE_AMOUNT = 6;

	[System.NonSerialized]public static float[] SHOP_CARS_PRICE;
	[System.NonSerialized]public static float[] SHOP_LIGHTS_PRICE;
	[System.NonSerialized]public static float[] SHOP_FOG_PRICE;
	[System.NonSerialized]public static float[] SHOP_MORE_PRICE;

	[System.NonSerialized]public static bool[] SHOP_CARS_OWNED;
	[System.NonSerialized]public static bool[] SHOP_LIGHTS_OWNED;
	[System.NonSerialized]public static bool[] SHOP_FOG_OWNED;
	[System.NonSerialized]public static bool[] SHOP_MORE_OWNED;

	[System.NonSerialized]public static float SHOP_CARS_SELECTED;
	[System.NonSerialized]public static float SHOP_LIGHTS_SELECTED;
	[System.NonSerialized]public static float SHOP_FOG_SELECTED;
	[System.NonSerialized]public static float SHOP_MORE_SELECTED;

	[System.NonSerialized]public static bool[] SHOP_CARS_LOCKED;
	[System.NonSerialized]public static bool[] SHOP_LIGHTS_LOCKED;
	[System.NonSerialized]public static bool[] SHOP_FOG_LOCKED;
	[System.NonSerialized]public static bool[] SHOP_MORE_LOCKED;

	[System.NonSerialized]public static int[] MEDAL_COUNT;
	[System.NonSerialized]public static int[] TOP_SCORES;

	// Options
	[System.NonSerialized]public static bool OPTIONS_SOUNDS = true;
	[System.NonSerialized]public static bool OPTIONS_MUSIC = true;
	[System.NonSerialized]public static bool OPTIONS_GRAPHICS = true;

	// Fog
	[System.NonSerialized]public static Color FOG_COLOR_BROWN = new Color(133/256f,133/256f,119/256f,24/256f);
	/// <summary>
	/// Channels are divided by 256, not 255, so 253/256 is about 0.988, and only WHITE's literal
	/// 1.0 reaches full intensity. Every fog alpha is 24/256 = 0.09375.
	/// </summary>
	[System.NonSerialized]public static Color FOG_COLOR_GRAY = new Color(98/256f,98/256f,98/256f,24/256f);
	[System.NonSerialized]public static Color FOG_COLOR_YELLOW = new Color(253/256f,253/256f,186/256f,24/256f);
	[System.NonSerialized]public static Color FOG_COLOR_RED = new Color(200/256f,0.0f,0.0f,24/256f);
	[System.NonSerialized]public static Color FOG_COLOR_BLUE = new Color(0.0f,76/256f,201/256f,24/256f);
	[System.NonSerialized]public static Color FOG_COLOR_GREEN = new Color(0.0f,90/256f,8/256f,24/256f);
	[System.NonSerialized]public static Color FOG_COLOR_PURPLE = new Color(64/256f,40/256f,84/256f,24/256f);
	[System.NonSerialized]public static Color FOG_COLOR_WHITE = new Color(1.0f,1.0f,1.0f,24/256f);
	[System.NonSerialized]public static Color FOG_COLOR_BLACK = new Color(0.0f,0.0f,0.0f,24/256f);
	/// <summary>
	/// Starts as the default Color, all channels 0, until assigned.
	/// </summary>
	[System.NonSerialized]public static Color CURRENT_FOG_COLOR;

	// Main
	[System.NonSerialized]public static GameObject PLAYER;
	[System.NonSerialized]public static GameObject PLAYER_WIGGLE;
	[System.NonSerialized]public static GameObject PLAYER_TILT;
	[System.NonSerialized]public static GameObject PLAYER_MESH;
	[System.NonSerialized]public static GameObject PLAYER_HURT;
	[System.NonSerialized]public static GameObject HEADLIGHTS_GROUND_LEFT;
	[System.NonSerialized]public static GameObject HEADLIGHTS_GROUND_RIGHT;
	[System.NonSerialized]public static GameObject HEADLIGHTS_GLOW_LEFT;
	[System.NonSerialized]public static GameObject HEADLIGHTS_GLOW_RIGHT;
	[System.NonSerialized]public static GameObject COP;
	[System.NonSerialized]public static GameObject HURT;
	[System.NonSerialized]public static GameObject PIVOT_GAME;
	[System.NonSerialized]public static GameObject PIVOT_TITLE;
	[System.NonSerialized]public static GameObject PIVOT_DEATH;
	[System.NonSerialized]public static GameObject PIVOT_TUNNEL;
	[System.NonSerialized]public static GameObject TITLE;
	[System.NonSerialized]public static GameObject DEATH;
	[System.NonSerialized]public static GameObject BUTTON_START;
	[System.NonSerialized]public static GameObject BUTTON_SHOP;
	[System.NonSerialized]public static GameObject BUTTON_PAUSE;
	[System.NonSerialized]public static GameObject BUTTON_OPTIONS;
	[System.NonSerialized]public static GameObject BUTTON_LEADERBOARDS;
	[System.NonSerialized]public static GameObject BUTTON_STATS;
	[System.NonSerialized]public static GameObject FOG_MASK;
	[System.NonSerialized]public static GameObject CAM_CONTROL;
	[System.NonSerialized]public static GameObject CAM_SHAKE;
	[System.NonSerialized]public static GameObject CAM_WHOOSH;
	[System.NonSerialized]public static GameObject CAMERA;
	[System.NonSerialized]public static GameObject CAMERA_BLOCKER;
	[System.NonSerialized]public static GameObject TAP_TO_RESUME;
	[System.NonSerialized]public static GameObject MONEY_DISPLAY;
	[System.NonSerialized]public static GameObject MONEY_DISPLAY_TEXT;
	[System.NonSerialized]public static GameObject MONEY_DISPLAY_COIN;
	[System.NonSerialized]public static GameObject[] ROAD;
	[System.NonSerialized]public static GameObject[] EXPLOSIONS;
	[System.NonSerialized]public static GameObject[] PIPE_SMOKE;
	[System.NonSerialized]public static GameObject RED_MASK;
	[System.NonSerialized]public static GameObject SKULL;
	/// <summary>
	/// scr_Alert parents every car, truck and pickup it spawns under this object's transform. It
	/// must be set before any alert reaches its spawn step.
	/// </summary>
	[System.NonSerialized]public static GameObject PROPS;
	[System.NonSerialized]public static GameObject BACKGROUND;
	[System.NonSerialized]public static GameObject SPAWNER;
	[System.NonSerialized]public static GameObject SCORE_DISPLAY;
	[System.NonSerialized]public static GameObject DEATH_SCORE;
	[System.NonSerialized]public static GameObject DEATH_CONTINUE;
	[System.NonSerialized]public static GameObject PLAYER_EXPLOSION;
	[System.NonSerialized]public static GameObject VIGNETTE;
	[System.NonSerialized]public static GameObject WHOOSH;
	[System.NonSerialized]public static GameObject DEATH_MEDAL;
	[System.NonSerialized]public static GameObject FADER;
	[System.NonSerialized]public static GameObject PAUSE_MASK;
	[System.NonSerialized]public static GameObject EXPLOSION_MASK;
	[System.NonSerialized]public static GameObject SOUND;
	[System.NonSerialized]public static GameObject ARROWS;
	[System.NonSerialized]public static GameObject ARROW_LEFT;
	[System.NonSerialized]public static GameObject ARROW_RIGHT;
	[System.NonSerialized]public static GameObject DEATH_BEST;
	[System.NonSerialized]public static GameObject DEATH_NEW_RECORD;
	[System.NonSerialized]public static GameObject TITLE_BEST;
	[System.NonSerialized]public static GameObject TITLE_BEST_MEDAL;
	[System.NonSerialized]public static GameObject TITLE_MONEY;
	[System.NonSerialized]public static GameObject TITLE_MONEY_SHADOW;
	[System.NonSerialized]public static GameObject TITLE_COIN;
	[System.NonSerialized]public static GameObject AD;
	[System.NonSerialized]public static GameObject UNIBILL;
	[System.NonSerialized]public static GameObject PLAY_SERVICES;
	[System.NonSerialized]public static GameObject PREFS;
	[System.NonSerialized]public static GameObject EXIT_CONFIRM;
	[System.NonSerialized]public static GameObject FPS_MESSAGE;
	[System.NonSerialized]public static GameObject HIT_TRUCK;
	[System.NonSerialized]public static GameObject SHOP;
	[System.NonSerialized]public static GameObject PLAY_SERVICES_MASK;

	// Read restore prompt value
	[System.NonSerialized]public static bool RESTORE_SUCCESS;

	/// <summary>
	/// Starts at 200.
	/// </summary>
	[System.NonSerialized]public static float SPAWN_SAFE_TIME = 200;
	[System.NonSerialized]public static float SEXINESS = Mathf.Infinity;
}
