/*
 * Sets up the title scene and fills the shared @global state that other scripts read. Start runs
 * on each scene load. It creates helper objects, then does a one-time game setup guarded by
 * @global.GAME_INITIALIZED. After that it creates the sound, the camera rig, the title menu and
 * the fog mask, and points @global fields at them. The shop arrays are allocated in the one-time
 * block before saved prefs are checked, loaded or written, and their default prices are filled
 * later under the separate @global.SHOP_SETUP guard. Order matters: the title texts read
 * @global.TOP_SCORES and @global.MONEY, and the fog choice reads @global.SHOP_FOG_SELECTED, only
 * after the prefs step.
 */
using UnityEngine;

public class scr_Setup_Game : MonoBehaviour
{
public bool PC_MODE;
public bool MUTE_MODE;
/// <summary>
/// When ticked, scr_Prefs.CLEAR_PREFS is called during the one-time setup, before CHECK_PREFS
/// decides whether saved data exists.
/// </summary>
public bool CLEAR_PREFS;
public bool GOD_MODE;
[HideInInspector]
public float COUNT;

void  Start (){
		// The prefs object is created on every Start. The AD, PLAY_SERVICES and TIME objects below
		// are created only when no object with that name is found.
		@global.PREFS = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Prefs", typeof(GameObject)));
		// The name check relies on the clone being renamed to "AD" right after creation, since
		// Instantiate otherwise appends "(Clone)" to the name. If an AD object already exists,
		// @global.AD keeps its previous value.
		if(GameObject.Find("AD") == null)
		{
			@global.AD = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Ad", typeof(GameObject)));
			@global.AD.name = "AD";
		}
		if(GameObject.Find("PLAY_SERVICES") == null)
		{
			@global.PLAY_SERVICES = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Play_Services", typeof(GameObject)));
			@global.PLAY_SERVICES.name = "PLAY_SERVICES";
		}
		if(GameObject.Find("TIME") == null)
		{
			// TIME is found only by name; no reference to it is stored in @global.
			GameObject go;
			go = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Time", typeof(GameObject)));
			go.name = "TIME";
		}
		// Runs only while @global.GAME_INITIALIZED is false. The flag is set inside this block, so
		// later scene loads skip the array allocation, the prefs load and the first banner
		// request.
		if(!@global.GAME_INITIALIZED)
		{
			//PLAYER PREFS
			@global.PC_MODE = PC_MODE;
			@global.GOD_MODE = GOD_MODE;
			@global.MUTE_MODE = MUTE_MODE;
			if(CLEAR_PREFS == true)	
				@global.PREFS.GetComponent<scr_Prefs>().CLEAR_PREFS();
			// Array lengths come from the float AMOUNT fields truncated to int, so 17.0 gives 17
			// slots. The default prices below need at least 17 car, 10 light, 10 fog and 4 "more"
			// slots, or an IndexOutOfRangeException is thrown.
			@global.SHOP_ITEM_ARRAY = new GameObject[(int)@global.SHOP_CARS_AMOUNT];
			@global.SHOP_CARS_PRICE = new float[(int)@global.SHOP_CARS_AMOUNT];
			@global.SHOP_CARS_OWNED = new bool[(int)@global.SHOP_CARS_AMOUNT];
			@global.SHOP_CARS_LOCKED = new bool[(int)@global.SHOP_CARS_AMOUNT];
			@global.SHOP_LIGHTS_PRICE = new float[(int)@global.SHOP_LIGHTS_AMOUNT];
			@global.SHOP_LIGHTS_OWNED = new bool[(int)@global.SHOP_LIGHTS_AMOUNT];
			@global.SHOP_LIGHTS_LOCKED = new bool[(int)@global.SHOP_LIGHTS_AMOUNT];
			@global.SHOP_FOG_PRICE = new float[(int)@global.SHOP_FOG_AMOUNT];
			@global.SHOP_FOG_OWNED = new bool[(int)@global.SHOP_FOG_AMOUNT];
			@global.SHOP_FOG_LOCKED = new bool[(int)@global.SHOP_FOG_AMOUNT];
			@global.SHOP_MORE_PRICE = new float[(int)@global.SHOP_MORE_AMOUNT];
			@global.SHOP_MORE_OWNED = new bool[(int)@global.SHOP_MORE_AMOUNT];
			@global.SHOP_MORE_LOCKED = new bool[(int)@global.SHOP_MORE_AMOUNT];
			// Item 0 of each category and the first four "more" items start owned, so a fresh game
			// has a default car, light and fog.
			@global.SHOP_CARS_OWNED[0] = true;
			@global.SHOP_LIGHTS_OWNED[0] = true;
			@global.SHOP_FOG_OWNED[0] = true;
			@global.SHOP_MORE_OWNED[0] = true;
			@global.SHOP_MORE_OWNED[1] = true;
			@global.SHOP_MORE_OWNED[2] = true;
			@global.SHOP_MORE_OWNED[3] = true;
			// TOP_SCORES slot 1 is read below as the best score shown on the title.
			@global.MEDAL_COUNT = new int[13];
			@global.TOP_SCORES = new int[6];	
			@global.GAME_INITIALIZED = true;	
			// CHECK_PREFS chooses between loading saved values over the defaults just set and
			// writing those defaults as the first save.
			if(@global.PREFS.GetComponent<scr_Prefs>().CHECK_PREFS())
				@global.PREFS.GetComponent<scr_Prefs>().GET_PREFS();
			else
				@global.PREFS.GetComponent<scr_Prefs>().SET_PREFS();
			// Sets AD_SHOWING after requesting the banner, so the SHOW_BANNER branch further down
			// is skipped during this same Start.
			if(!@global.REMOVE_ADS)
			{
				@global.AD.GetComponent<scr_Ad_Controller>().SET_BANNER_TRIGGER();
				@global.AD.GetComponent<scr_Ad_Controller>().REQUEST_BANNER();
				@global.AD_SHOWING = true;
			}
		}
		// The sound object is created on every Start. When MUTE_MODE is true, both sounds and
		// music are muted right after SETUP_AUDIO.
		@global.SOUND = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Sound", typeof(GameObject)));
		@global.SOUND.GetComponent<scr_Sound>().SETUP_AUDIO();
		if(@global.MUTE_MODE == true)
		{
			@global.SOUND.GetComponent<scr_Sound>().MUTE_SOUNDS();
			@global.SOUND.GetComponent<scr_Sound>().MUTE_MUSIC();
		}
		// Shows the banner only when ads are enabled and AD_SHOWING is false. On a first run, the
		// one-time block has already set it to true.
		if(!@global.REMOVE_ADS && !@global.AD_SHOWING)
		{
			@global.AD.GetComponent<scr_Ad_Controller>().SHOW_BANNER();
			@global.AD_SHOWING = true;
		}
		//GAME OBJECTS
		@global.SPAWNER = this.gameObject;
		@global.CAM_CONTROL = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Cam_Control", typeof(GameObject)));
		@global.CAM_CONTROL.name = "CAM_CONTROL";
		// The rig nests three levels: CAM_CONTROL, its first child CAM_SHAKE, and that child's
		// first child CAM_WHOOSH. The camera is parented to CAM_WHOOSH, so transforms set on each
		// level combine on the camera.
		@global.CAM_SHAKE = @global.CAM_CONTROL.transform.GetChild(0).gameObject;
		@global.CAM_WHOOSH = @global.CAM_SHAKE.transform.GetChild(0).gameObject;
		@global.CAMERA = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Camera", typeof(GameObject)));
		@global.CAMERA.transform.parent = @global.CAM_WHOOSH.transform;
		@global.BUTTON_PAUSE = @global.CAMERA.transform.Find("PAUSE").gameObject;
		// The zero alpha in the tint makes the pause button's graphic start fully transparent.
		@global.BUTTON_PAUSE.transform.GetChild(0).transform.GetChild(0).renderer.material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,0));
		@global.TITLE = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Title", typeof(GameObject)));
		@global.BUTTON_START = @global.TITLE.transform.Find("BUTTON_START").gameObject;
		((TextMesh)@global.BUTTON_START.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).text = "";
		((TextMesh)@global.BUTTON_START.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).text = "START";
		@global.BUTTON_SHOP = @global.TITLE.transform.Find("BUTTON_SHOP").gameObject;
		// Only the x scale is multiplied by STRETCH_ASPECT: an x of 1.0 with an aspect of 0.75
		// becomes 0.75, while y and z stay the same. The title prefab is a fresh clone on each
		// Start, so the factor is never applied to an already-scaled icon.
		float COIN_X = @global.BUTTON_SHOP.transform.GetChild(0).transform.Find("COIN").transform.localScale.x * @global.STRETCH_ASPECT;
		Vector3 COIN_SCALE = @global.BUTTON_SHOP.transform.GetChild(0).transform.Find("COIN").transform.localScale;
		COIN_SCALE.x = COIN_X;
		@global.BUTTON_SHOP.transform.GetChild(0).transform.Find("COIN").transform.localScale = COIN_SCALE;
		@global.BUTTON_OPTIONS = @global.TITLE.transform.Find("BUTTON_OPTIONS").gameObject;
		float OPTIONS_X = @global.BUTTON_OPTIONS.transform.GetChild(0).transform.Find("MESH").transform.localScale.x * @global.STRETCH_ASPECT;
		Vector3 OPTIONS_SCALE = @global.BUTTON_OPTIONS.transform.GetChild(0).transform.Find("MESH").transform.localScale;
		OPTIONS_SCALE.x = OPTIONS_X;
		@global.BUTTON_OPTIONS.transform.GetChild(0).transform.Find("MESH").transform.localScale = OPTIONS_SCALE;
		@global.BUTTON_LEADERBOARDS = @global.TITLE.transform.Find("BUTTON_LEADERBOARDS").gameObject;
		float LEADERBOARDS_X = @global.BUTTON_LEADERBOARDS.transform.GetChild(0).transform.Find("MESH").transform.localScale.x * @global.STRETCH_ASPECT;
		Vector3 LEADERBOARDS_SCALE = @global.BUTTON_LEADERBOARDS.transform.GetChild(0).transform.Find("MESH").transform.localScale;
		LEADERBOARDS_SCALE.x = LEADERBOARDS_X;
		@global.BUTTON_LEADERBOARDS.transform.GetChild(0).transform.Find("MESH").transform.localScale = LEADERBOARDS_SCALE;
		@global.BUTTON_STATS = @global.TITLE.transform.Find("BUTTON_STATS").gameObject;
		// The same MEDAL child scaled here is later stored as TITLE_BEST_MEDAL and hidden or given
		// a medal value.
		float STATS_X = @global.BUTTON_STATS.transform.GetChild(0).transform.Find("MEDAL").transform.localScale.x * @global.STRETCH_ASPECT;
		Vector3 STATS_SCALE = @global.BUTTON_STATS.transform.GetChild(0).transform.Find("MEDAL").transform.localScale;
		STATS_SCALE.x = STATS_X;
		@global.BUTTON_STATS.transform.GetChild(0).transform.Find("MEDAL").transform.localScale = STATS_SCALE;
		// The text mesh and its first child, a shadow copy, both get the same "BEST: n" string
		// built from TOP_SCORES[1].
		@global.TITLE_BEST = @global.BUTTON_STATS.transform.GetChild(0).transform.Find("TEXT").gameObject;
		((TextMesh)@global.TITLE_BEST.GetComponent(typeof(TextMesh))).text = "BEST: " + @global.TOP_SCORES[1].ToString();
		((TextMesh)@global.TITLE_BEST.transform.GetChild(0).gameObject.GetComponent(typeof(TextMesh))).text = "BEST: " + @global.TOP_SCORES[1].ToString();
		@global.TITLE_BEST_MEDAL = @global.BUTTON_STATS.transform.GetChild(0).transform.Find("MEDAL").gameObject;
		@global.RUN_MONEY = 0;
		// A best score of 0 hides the text, its shadow and the medal by setting alpha to 0. Any
		// other score adds scr_Medal_Set with VALUE set to that score.
		if(@global.TOP_SCORES[1] == 0)
		{
			Color BEST_COLOR;
			BEST_COLOR = ((TextMesh)@global.TITLE_BEST.GetComponent(typeof(TextMesh))).color;
			BEST_COLOR.a = 0;
			((TextMesh)@global.TITLE_BEST.GetComponent(typeof(TextMesh))).color = BEST_COLOR;
			Color BEST_SHADOW_COLOR;
			BEST_SHADOW_COLOR = ((TextMesh)@global.TITLE_BEST.transform.GetChild(0).gameObject.GetComponent(typeof(TextMesh))).color;
			BEST_SHADOW_COLOR.a = 0;
			((TextMesh)@global.TITLE_BEST.transform.GetChild(0).gameObject.GetComponent(typeof(TextMesh))).color = BEST_SHADOW_COLOR;
			@global.TITLE_BEST_MEDAL.renderer.material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,0));	
		}
		else
		{
			@global.TITLE_BEST_MEDAL.AddComponent(typeof(scr_Medal_Set));
			@global.TITLE_BEST_MEDAL.GetComponent<scr_Medal_Set>().VALUE = @global.TOP_SCORES[1];
		}
		// The shadow copies the finished text, so both read "SHOP:  " followed by the MONEY value.
		@global.TITLE_MONEY = @global.BUTTON_SHOP.transform.GetChild(0).transform.Find("TEXT").gameObject;
		((TextMesh)@global.TITLE_MONEY.GetComponent(typeof(TextMesh))).text = "SHOP:  " + @global.MONEY.ToString();
		@global.TITLE_MONEY_SHADOW = @global.TITLE_MONEY.transform.GetChild(0).gameObject;
		((TextMesh)@global.TITLE_MONEY_SHADOW.GetComponent(typeof(TextMesh))).text = ((TextMesh)@global.TITLE_MONEY.GetComponent(typeof(TextMesh))).text;
		@global.TITLE_COIN = @global.BUTTON_SHOP.transform.GetChild(0).transform.Find("COIN").gameObject;
		// The fog mask is parented to the camera, so it moves with every level of the rig.
		@global.FOG_MASK = (GameObject)Instantiate(Resources.Load("Prefabs/pfb_Fog_Mask", typeof(GameObject)));
		@global.FOG_MASK.transform.parent = @global.CAMERA.transform;
		@global.FOG_MASK.name = "FOG_MASK";
		@global.TUNNEL_LERP_STATE = "INACTIVE";
		@global.TUNNEL_STATE = "INACTIVE";
		// Both branches keep characterSize times fontSize at 64, so the on-screen text size stays
		// the same while the true branch renders glyphs at twice the font resolution.
		if(@global.OPTIONS_GRAPHICS == true)
		{
			((TextMesh)@global.TITLE_MONEY.GetComponent(typeof(TextMesh))).characterSize = 1.0f;
			((TextMesh)@global.TITLE_MONEY.GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)@global.TITLE_BEST.GetComponent(typeof(TextMesh))).characterSize = 1.0f;
			((TextMesh)@global.TITLE_BEST.GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)@global.BUTTON_START.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).characterSize = 1.0f;
			((TextMesh)@global.BUTTON_START.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)@global.BUTTON_SHOP.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).characterSize = 1.0f;
			((TextMesh)@global.BUTTON_SHOP.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).fontSize = 64;
		}
		else
		{
			((TextMesh)@global.TITLE_MONEY.GetComponent(typeof(TextMesh))).characterSize = 2.0f;
			((TextMesh)@global.TITLE_MONEY.GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)@global.TITLE_BEST.GetComponent(typeof(TextMesh))).characterSize = 2.0f;
			((TextMesh)@global.TITLE_BEST.GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)@global.BUTTON_START.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).characterSize = 2.0f;
			((TextMesh)@global.BUTTON_START.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)@global.BUTTON_SHOP.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).characterSize = 2.0f;
			((TextMesh)@global.BUTTON_SHOP.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).fontSize = 32;
		}
		// Indices 0 to 8 map to fixed fog colours. Index 9 instead adds scr_Fog_Animation to the
		// camera and leaves CURRENT_FOG_COLOR at the value it already held; any other index also
		// leaves it unchanged.
		if(@global.SHOP_FOG_SELECTED == 0)
			@global.CURRENT_FOG_COLOR = @global.FOG_COLOR_BROWN;
		else if(@global.SHOP_FOG_SELECTED == 1)
			@global.CURRENT_FOG_COLOR = @global.FOG_COLOR_GRAY;
		else if(@global.SHOP_FOG_SELECTED == 2)
			@global.CURRENT_FOG_COLOR = @global.FOG_COLOR_YELLOW;
		else if(@global.SHOP_FOG_SELECTED == 3)
			@global.CURRENT_FOG_COLOR = @global.FOG_COLOR_RED;
		else if(@global.SHOP_FOG_SELECTED == 4)
			@global.CURRENT_FOG_COLOR = @global.FOG_COLOR_BLUE;
		else if(@global.SHOP_FOG_SELECTED == 5)
			@global.CURRENT_FOG_COLOR = @global.FOG_COLOR_GREEN;
		else if(@global.SHOP_FOG_SELECTED == 6)
			@global.CURRENT_FOG_COLOR = @global.FOG_COLOR_PURPLE;
		else if(@global.SHOP_FOG_SELECTED == 7)
			@global.CURRENT_FOG_COLOR = @global.FOG_COLOR_WHITE;
		else if(@global.SHOP_FOG_SELECTED == 8)
			@global.CURRENT_FOG_COLOR = @global.FOG_COLOR_BLACK;
		else if(@global.SHOP_FOG_SELECTED == 9)
			@global.CAMERA.AddComponent(typeof(scr_Fog_Animation));
		// The same colour drives both the scene fog and the mask tint, so the mask and the fog
		// match.
		RenderSettings.fogColor = @global.CURRENT_FOG_COLOR;
		@global.FOG_MASK.transform.GetChild(0).transform.renderer.material.SetColor("_TintColor",@global.CURRENT_FOG_COLOR);
		// Runs once per game, separately from GAME_INITIALIZED. Prices roughly double per tier;
		// cars go 100, 200, 400, 800, 1600 and 3200. Item 0 of each category and all four "more"
		// items cost 0.
		if(!@global.SHOP_SETUP)
		{
			@global.SHOP_MODE = "CARS";
			@global.SHOP_CARS_PRICE[0] = 0;
			@global.SHOP_CARS_PRICE[1] = 100;
			@global.SHOP_CARS_PRICE[2] = 200;
			@global.SHOP_CARS_PRICE[3] = 200;
			@global.SHOP_CARS_PRICE[4] = 200;
			@global.SHOP_CARS_PRICE[5] = 400;
			@global.SHOP_CARS_PRICE[6] = 400;
			@global.SHOP_CARS_PRICE[7] = 400;
			@global.SHOP_CARS_PRICE[8] = 400;
			@global.SHOP_CARS_PRICE[9] = 800;
			@global.SHOP_CARS_PRICE[10] = 800;
			@global.SHOP_CARS_PRICE[11] = 800;
			@global.SHOP_CARS_PRICE[12] = 800;
			@global.SHOP_CARS_PRICE[13] = 1600;
			@global.SHOP_CARS_PRICE[14] = 1600;
			@global.SHOP_CARS_PRICE[15] = 1600;
			@global.SHOP_CARS_PRICE[16] = 3200;
			@global.SHOP_LIGHTS_PRICE[0] = 0;
			@global.SHOP_LIGHTS_PRICE[1] = 400;
			@global.SHOP_LIGHTS_PRICE[2] = 400;
			@global.SHOP_LIGHTS_PRICE[3] = 400;
			@global.SHOP_LIGHTS_PRICE[4] = 400;
			@global.SHOP_LIGHTS_PRICE[5] = 400;
			@global.SHOP_LIGHTS_PRICE[6] = 400;
			@global.SHOP_LIGHTS_PRICE[7] = 800;
			@global.SHOP_LIGHTS_PRICE[8] = 800;
			@global.SHOP_LIGHTS_PRICE[9] = 800;
			@global.SHOP_FOG_PRICE[0] = 0;
			@global.SHOP_FOG_PRICE[1] = 200;
			@global.SHOP_FOG_PRICE[2] = 400;
			@global.SHOP_FOG_PRICE[3] = 800;
			@global.SHOP_FOG_PRICE[4] = 800;
			@global.SHOP_FOG_PRICE[5] = 800;
			@global.SHOP_FOG_PRICE[6] = 800;
			@global.SHOP_FOG_PRICE[7] = 1600;
			@global.SHOP_FOG_PRICE[8] = 1600;
			@global.SHOP_FOG_PRICE[9] = 3200;
			@global.SHOP_MORE_PRICE[0] = 0;
			@global.SHOP_MORE_PRICE[1] = 0;
			@global.SHOP_MORE_PRICE[2] = 0;
			@global.SHOP_MORE_PRICE[3] = 0;
			@global.SHOP_SETUP = true;	
		}	
} 

}
