/*
 * Runs the shop screen. It builds the shop prefab and its four tabs, fills a horizontal row of
 * items for the current category, and turns pointer input into scrolling, tab switches, item
 * selection and purchases. Update works as a state machine over two strings, ACTION and
 * CONFIRM_MENU_STATE: mouse-down picks an action from the nearest collider, holding either turns a
 * press into a drag or releases a dialog button, and mouse-up carries the action out. The row
 * lives in @global.SHOP_ITEM_ARRAY and its position in @global.SHOP_OFFSET, both shared through
 * @global. Start must run before Update, since it creates every object the input code looks up.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class scr_Shop : MonoBehaviour
{
    /// <summary>
    /// Root instance of Prefabs/Shop/pfb_Shop made in Start. The scene fields from VIGNETTE through
    /// MORE are all found beneath it by exact child name, so renaming a child in the prefab makes
    /// that lookup in Start throw.
    /// </summary>
    [HideInInspector]
    public GameObject SHOP;
    [HideInInspector]
    public GameObject VIGNETTE;
    [HideInInspector]
    public GameObject TITLE;
    [HideInInspector]
    public GameObject MONEY;
    /// <summary>
    /// Parent of the coin and money text; a press on the money counter scales it to 0.95 and
    /// release or drag restores it to 1.
    /// </summary>
    [HideInInspector]
    public GameObject MONEY_SCALER;
    [HideInInspector]
    public GameObject MONEY_TEXT;
    [HideInInspector]
    public GameObject MONEY_TEXT_SHADOW;
    [HideInInspector]
    public GameObject MONEY_COIN;
    [HideInInspector]
    public GameObject MORE;
    [HideInInspector]
    public GameObject BUTTON_BACK;
    /// <summary>
    /// Full-screen overlay used twice: Start fades it out from 55% black, and BACK_FADE swaps its
    /// material and fades it in to black before the scene change.
    /// </summary>
    [HideInInspector]
    public GameObject FADER1;
    /// <summary>
    /// White overlay that WHITE_FLASH raises to 55% alpha and fades out whenever the tab changes.
    /// </summary>
    [HideInInspector]
    public GameObject FADER2;
    [HideInInspector]
    public GameObject TABS;
    /// <summary>
    /// Each tab has a slider (its first child) whose local y shows its state and a mesh (the
    /// slider's first child) whose tint alpha does the same: y 0 and alpha 0.5 for the current tab,
    /// y -0.4 and alpha 0.25 for the others, y -0.5 while pressed.
    /// </summary>
    [HideInInspector]
    public GameObject TAB_CARS;
    [HideInInspector]
    public GameObject TAB_CARS_SLIDER;
    [HideInInspector]
    public GameObject TAB_CARS_MESH;
    [HideInInspector]
    public GameObject TAB_LIGHTS;
    [HideInInspector]
    public GameObject TAB_LIGHTS_SLIDER;
    [HideInInspector]
    public GameObject TAB_LIGHTS_MESH;
    [HideInInspector]
    public GameObject TAB_FOG;
    [HideInInspector]
    public GameObject TAB_FOG_SLIDER;
    [HideInInspector]
    public GameObject TAB_FOG_MESH;
    [HideInInspector]
    public GameObject TAB_MORE;
    [HideInInspector]
    public GameObject TAB_MORE_SLIDER;
    [HideInInspector]
    public GameObject TAB_MORE_MESH;
    /// <summary>
    /// The open dialog instance. CLOSE_CONFIRM_MENU destroys it, and buttons created in
    /// OPEN_CONFIRM_MENU are parented under it so they are destroyed with it.
    /// </summary>
    [HideInInspector]
    public GameObject CONFIRM;
    [HideInInspector]
    public GameObject CONFIRM_TEXT;
    [HideInInspector]
    public GameObject CONFIRM_BUTTON_YES;
    [HideInInspector]
    public GameObject CONFIRM_BUTTON_NO;
    [HideInInspector]
    public GameObject CONFIRM_BUTTON_OK;
    /// <summary>
    /// Set by OPEN_CONFIRM_MENU to "YESNO", "NOTENOUGH" or "LOCKED"; it picks the dialog text and
    /// whether it gets YES and NO buttons or a single OK.
    /// </summary>
    [HideInInspector]
    public string CONFIRM_MODE;
    /// <summary>
    /// "NONE" with no dialog, "ITEM" for the item dialog, "RESTORE" for either restore dialog.
    /// Scrolling and item taps check it is "NONE", so presses behind a dialog don't move the row or
    /// pick items.
    /// </summary>
    [HideInInspector]
    public string CONFIRM_MENU_STATE;
    /// <summary>
    /// What the current press will do on release: "ITEM", "BACK", a tab name, "MONEY", "SCROLL", or
    /// a dialog button "OK", "YES" or "NO". Mouse-up resets it to empty, and the easing toward
    /// OVERSCROLL_TARGET runs only while it is empty.
    /// </summary>
    [HideInInspector]
    public string ACTION;
    [HideInInspector]
    public float CARS_SCROLL;
    [HideInInspector]
    public float LIGHTS_SCROLL;
    [HideInInspector]
    public float FOG_SCROLL;
    [HideInInspector]
    public float MORE_SCROLL = 1f;
    /// <summary>
    /// Loop counter shared by both loops in REFRESH_ITEMS, a float cast to int for indexing.
    /// </summary>
    [HideInInspector]
    public float COUNT;
    /// <summary>
    /// Whole-number item index the row eases toward whenever no press is in progress;
    /// FIND_OVERSCROLL, ITEM_PRESSED and the tab switches set it.
    /// </summary>
    [HideInInspector]
    public float OVERSCROLL_TARGET;
    /// <summary>
    /// Last held frame's drag delta times 2; FIND_OVERSCROLL reads it on release to fling the row
    /// further.
    /// </summary>
    [HideInInspector]
    public float SCROLL_MOMENTUM;
    [HideInInspector]
    public bool SCROLLING;
    [HideInInspector]
    public bool ITEM_TAP;
    [HideInInspector]
    public float TAPPED_ITEM;
    /// <summary>
    /// Number of items in the current tab, set by REFRESH_ITEMS; it bounds taps on the right-hand
    /// masks and the upper scroll clamp.
    /// </summary>
    [HideInInspector]
    public float ITEM_COUNT;
    /// <summary>
    /// Time of the last mouse-down, recorded in Update.
    /// </summary>
    [HideInInspector]
    public float TIME_START;
    /// <summary>
    /// Screen position of the last mouse-down; the drag threshold measures from it.
    /// </summary>
    [HideInInspector]
    public Vector2 MOUSE_START;
    /// <summary>
    /// True while the row is still 0.2 or more from its target. Side taps are ignored and center
    /// taps don't fire while it is true, so a moving row can't open an item that is sliding past.
    /// </summary>
    [HideInInspector]
    public bool CORRECTING;
    [HideInInspector]
    public Ray RAY;
    [HideInInspector]
    public RaycastHit[] RAY_HITS;
    /// <summary>
    /// Nearest collider under the pointer this frame, from GET_RAY_HITS.
    /// </summary>
    [HideInInspector]
    public RaycastHit HIT;
    /// <summary>
    /// World hit point of the previous frame. While held, only its x is updated, which gives the
    /// per-frame drag delta.
    /// </summary>
    [HideInInspector]
    public Vector3 HIT_OLD;
    [HideInInspector]
    public string MODE;
    [HideInInspector]
    public string OLD_MODE;
    /// <summary>
    /// True while a press on a button, tab or item has not yet moved past SCROLL_STICKINESS; once
    /// it does, the press is dropped and turned into a scroll.
    /// </summary>
    [HideInInspector]
    public bool STUCK;
    [HideInInspector]
    public float EDGE_BUFFER = 1f;
    /// <summary>
    /// Drag threshold in screen pixels. Start overwrites it with SCREEN_WIDTH / 96, for example 10
    /// on a 960-pixel-wide screen, so any inspector value is replaced.
    /// </summary>
    public float SCROLL_STICKINESS;
    /// <summary>
    /// Item most recently created by REFRESH_ITEMS.
    /// </summary>
    [HideInInspector]
    public GameObject NEW_ITEM;

    public virtual void OnGUI()
    {
    }

    public virtual void Start()
    {
        // Uses the shared aspect so this camera frames the shop the same way as the rest of the
        // game.
        this.camera.aspect = @global.SCREEN_ASPECT;
        // Publishes this object through @global before anything else runs.
        @global.SHOP = this.gameObject;
        // Scales the drag threshold with screen width, so the same finger movement counts as a
        // drag on any resolution.
        SCROLL_STICKINESS = @global.SCREEN_WIDTH / 96;
        // The shop creates its own sound and prefs objects. Later code plays clips through @global
        // and saves through @global.PREFS, so these must exist before any input is handled.
        @global.SOUND =
            (GameObject)
                Instantiate((GameObject) Resources.Load("Prefabs/pfb_Sound", typeof (GameObject)));
        ((scr_Sound) @global.SOUND.GetComponent(typeof (scr_Sound))).SETUP_AUDIO();
        @global.PREFS =
            (GameObject)
                Instantiate((GameObject) Resources.Load("Prefabs/pfb_Prefs", typeof (GameObject)));
        // Value 7 marks the shop as active; Update handles input only in that state, and BACK_FADE
        // sets 8 to freeze it.
        @global.PAUSE = 7;
        // Starts with no dialog open, so the first press can scroll or pick items.
        CONFIRM_MENU_STATE = "NONE";
        CORRECTING = false;
        // Rounding starts the row centred on a whole item. The target gets the same fling and
        // lower clamp as FIND_OVERSCROLL, but no upper clamp, because ITEM_COUNT is only known
        // after REFRESH_ITEMS at the end of Start.
        @global.SHOP_OFFSET = Mathf.Round(@global.SHOP_OFFSET);
        OVERSCROLL_TARGET = @global.SHOP_OFFSET;
        if (Mathf.Abs(SCROLL_MOMENTUM) > 1f)
            OVERSCROLL_TARGET += Mathf.Round(SCROLL_MOMENTUM / 2f);
        if (OVERSCROLL_TARGET < 0f)
            OVERSCROLL_TARGET = 0;
        // All the lookups below need these exact child names under the prefab; a missing one makes
        // the .gameObject access throw.
        SHOP =
            (GameObject)
                Instantiate((GameObject)
                    Resources.Load("Prefabs/Shop/pfb_Shop", typeof (GameObject)));
        VIGNETTE = SHOP.transform.Find("VIGNETTE").gameObject;
        BUTTON_BACK = SHOP.transform.Find("BUTTON_BACK").gameObject;
        FADER1 = SHOP.transform.Find("FADER1").gameObject;
        // FADER1 starts at 55% black and gets a one-second scr_Fade_Out, so the shop appears from
        // a dimmed overlay.
        FADER1.transform.renderer.material.SetColor("_TintColor",
            new Color(0f, 0f, 0f, 0.55f));
        FADER1.AddComponent(typeof (scr_Fade_Out));
        ((scr_Fade_Out) FADER1.GetComponent(typeof (scr_Fade_Out))).DURATION = 1f;
        FADER2 = SHOP.transform.Find("FADER2").gameObject;
        // FADER2 starts fully transparent, so it is invisible until WHITE_FLASH raises its alpha.
        FADER2.transform.renderer.material.SetColor("_TintColor",
            new Color(1f, 1f, 1f, 0f));
        TABS = SHOP.transform.Find("TABS").gameObject;
        TAB_CARS = TABS.transform.Find("TAB_CARS").gameObject;
        // Relies on child order rather than names: the slider must be the tab's first child and
        // the mesh the slider's first child.
        TAB_CARS_SLIDER = TAB_CARS.transform.GetChild(0).gameObject;
        TAB_CARS_MESH = TAB_CARS.transform.GetChild(0).transform.GetChild(0).gameObject;
        TAB_LIGHTS = TABS.transform.Find("TAB_LIGHTS").gameObject;
        TAB_LIGHTS_SLIDER = TAB_LIGHTS.transform.GetChild(0).gameObject;
        TAB_LIGHTS_MESH = TAB_LIGHTS.transform.GetChild(0).transform.GetChild(0).gameObject;
        TAB_FOG = TABS.transform.Find("TAB_FOG").gameObject;
        TAB_FOG_SLIDER = TAB_FOG.transform.GetChild(0).gameObject;
        TAB_FOG_MESH = TAB_FOG.transform.GetChild(0).transform.GetChild(0).gameObject;
        TAB_MORE = TABS.transform.Find("TAB_MORE").gameObject;
        TAB_MORE_SLIDER = TAB_MORE.transform.GetChild(0).gameObject;
        TAB_MORE_MESH = TAB_MORE.transform.GetChild(0).transform.GetChild(0).gameObject;
        TITLE = SHOP.transform.Find("TITLE").gameObject;
        MONEY = SHOP.transform.Find("MONEY").gameObject;
        MONEY_SCALER = MONEY.transform.Find("SCALER").gameObject;
        MONEY_TEXT = MONEY_SCALER.transform.Find("TEXT").gameObject;
        ((TextMesh) MONEY_TEXT.GetComponent(typeof (TextMesh))).text =
            @global.MONEY.ToString();
        MONEY_TEXT_SHADOW = MONEY_TEXT.transform.Find("TEXT_SHADOW").gameObject;
        ((TextMesh) MONEY_TEXT_SHADOW.GetComponent(typeof (TextMesh))).text =
            @global.MONEY.ToString();
        MONEY_COIN = MONEY_SCALER.transform.Find("COIN").gameObject;
        MORE = SHOP.transform.Find("MORE").gameObject;
        // High graphics uses a larger font at a smaller character size. The product is the same in
        // both branches (1×64 and 2×32 both make 64, and MORE's 2×32 and 4×16 do too), so the
        // labels keep their size and only their sharpness changes.
        if (@global.OPTIONS_GRAPHICS == true)
        {
            ((TextMesh) MONEY_TEXT.GetComponent(typeof (TextMesh))).characterSize = 1f;
            ((TextMesh) MONEY_TEXT.GetComponent(typeof (TextMesh))).fontSize = 64;
            ((TextMesh)
                MORE.transform.GetChild(0).transform.GetChild(0).GetComponent
                    (typeof (TextMesh))).characterSize = 2f;
            ((TextMesh)
                MORE.transform.GetChild(0).transform.GetChild(0).GetComponent
                    (typeof (TextMesh))).fontSize = 32;
            ((TextMesh)
                BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).characterSize = 1f;
            ((TextMesh)
                BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).fontSize = 64;
        }
        else
        {
            ((TextMesh) MONEY_TEXT.GetComponent(typeof (TextMesh))).characterSize = 2f;
            ((TextMesh) MONEY_TEXT.GetComponent(typeof (TextMesh))).fontSize = 32;
            ((TextMesh)
                MORE.transform.GetChild(0).transform.GetChild(0).GetComponent
                    (typeof (TextMesh))).characterSize = 4f;
            ((TextMesh)
                MORE.transform.GetChild(0).transform.GetChild(0).GetComponent
                    (typeof (TextMesh))).fontSize = 16;
            ((TextMesh)
                BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).characterSize = 2f;
            ((TextMesh)
                BUTTON_BACK.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).fontSize = 32;
        }
        // Sets all four tabs to the idle look first, then raises only the tab matching SHOP_MODE;
        // an unknown mode leaves all four idle.
        var carsPos = TAB_CARS_SLIDER.transform.localPosition;
        carsPos.y = -0.4f;
        TAB_CARS_SLIDER.transform.localPosition = carsPos;
        TAB_CARS_MESH.transform.renderer.material.SetColor("_TintColor",
            new Color(0.5f, 0.5f, 0.5f, 0.25f));
        var lightsPos = TAB_LIGHTS_SLIDER.transform.localPosition;
        lightsPos.y = -0.4f;
        TAB_LIGHTS_SLIDER.transform.localPosition = lightsPos;
        TAB_LIGHTS_MESH.transform.renderer.material.SetColor("_TintColor",
            new Color(0.5f, 0.5f, 0.5f, 0.25f));
        var fogPos = TAB_FOG_SLIDER.transform.localPosition;
        fogPos.y = -0.4f;
        TAB_FOG_SLIDER.transform.localPosition = fogPos;
        TAB_FOG_MESH.transform.renderer.material.SetColor("_TintColor",
            new Color(0.5f, 0.5f, 0.5f, 0.25f));
        var morePos = TAB_MORE_SLIDER.transform.localPosition;
        morePos.y = -0.4f;
        TAB_MORE_SLIDER.transform.localPosition = morePos;
        TAB_MORE_MESH.transform.renderer.material.SetColor("_TintColor",
            new Color(0.5f, 0.5f, 0.5f, 0.25f));
        if (@global.SHOP_MODE == "CARS")
        {
            // Selected look: slider back at y 0 and tint alpha 0.5.
            var selectedPos = TAB_CARS_SLIDER.transform.localPosition;
            selectedPos.y = 0;
            TAB_CARS_SLIDER.transform.localPosition = selectedPos;
            TAB_CARS_MESH.transform.renderer.material.SetColor("_TintColor",
                new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
        else if (@global.SHOP_MODE == "LIGHTS")
        {
            var selectedPos = TAB_LIGHTS_SLIDER.transform.localPosition;
            selectedPos.y = 0;
            TAB_LIGHTS_SLIDER.transform.localPosition = selectedPos;
            TAB_LIGHTS_MESH.transform.renderer.material.SetColor("_TintColor",
                new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
        else if (@global.SHOP_MODE == "FOG")
        {
            var selectedPos = TAB_FOG_SLIDER.transform.localPosition;
            selectedPos.y = 0;
            TAB_FOG_SLIDER.transform.localPosition = selectedPos;
            TAB_FOG_MESH.transform.renderer.material.SetColor("_TintColor",
                new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
        else if (@global.SHOP_MODE == "MORE")
        {
            var selectedPos = TAB_MORE_SLIDER.transform.localPosition;
            selectedPos.y = 0;
            TAB_MORE_SLIDER.transform.localPosition = selectedPos;
            TAB_MORE_MESH.transform.renderer.material.SetColor("_TintColor",
                new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
        // Builds the item row and sets ITEM_COUNT; it runs last because it reads SHOP_MODE, and
        // the tab checks above need the same value.
        REFRESH_ITEMS();
    }

    public virtual void Update()
    {
        // Input is handled only while the shop is active; during the fade started by BACK_FADE
        // (PAUSE 8) the empty branch below does nothing.
        if (@global.PAUSE == 7)
        {
            // Eases only when no press is in progress. Each frame covers an eighth of the gap,
            // scaled by FPS_RATIO: offset 2, target 3, ratio 1 gives 2.125, then about 2.234, and
            // so on.
            if (ACTION == string.Empty && @global.SHOP_OFFSET != OVERSCROLL_TARGET)
            {
                @global.SHOP_OFFSET +=
                    ((OVERSCROLL_TARGET - @global.SHOP_OFFSET)/8f)*@global.FPS_RATIO;
                // Snaps once within 0.001, since the geometric easing alone would never quite
                // reach the target.
                if (Mathf.Abs(OVERSCROLL_TARGET - @global.SHOP_OFFSET) < 0.001f)
                    @global.SHOP_OFFSET = OVERSCROLL_TARGET;
                // CORRECTING gates taps: with a gap of 0.5 the row counts as moving, with 0.1 it
                // counts as settled.
                if (Mathf.Abs(OVERSCROLL_TARGET - @global.SHOP_OFFSET) < 0.2f)
                    CORRECTING = false;
                else
                    CORRECTING = true;
            }
            // Exactly one of down, held and up runs each frame. GetMouseButton is also true on the
            // down frame, so the else-if keeps the down frame from also running the drag code.
            if (Input.GetMouseButtonDown(0))
            {
                TIME_START = Time.time;
                MOUSE_START = Input.mousePosition;
                // GET_RAY_HITS takes the nearest of the colliders hit, the one in front.
                HIT = GET_RAY_HITS();
                // Starts the drag baseline at the press point, and STUCK assumes the press is on
                // something until the pointer moves past the threshold.
                HIT_OLD = HIT.point;
                STUCK = true;
                // The center item sets ACTION even while the row is still correcting, so no scroll
                // starts; it only shows the pressed look when settled, and release then skips
                // ITEM_PRESSED.
                if (HIT.collider.name == "ITEM_MASK")
                {
                    if (CONFIRM_MENU_STATE == "NONE")
                    {
                        ACTION = "ITEM";
                        if (!CORRECTING)
                        {
                            // The centred item is the rounded offset: offset 3.4 gives item 3.
                            TAPPED_ITEM = Mathf.Round(@global.SHOP_OFFSET);
                            ((scr_Shop_Item)
                                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                                    typeof (scr_Shop_Item))).SCALER2.transform.localScale =
                                new Vector3(0.95f, 0.95f, 0.95f);
                        }
                    }
                }
                else if (HIT.collider.name == "ITEM_MASK_RIGHT1")
                {
                    if (CONFIRM_MENU_STATE == "NONE" && !CORRECTING)
                    {
                        // Right masks count from the centre: with offset 3, RIGHT1 is item 4. An
                        // index at or beyond ITEM_COUNT leaves ACTION empty, so the press turns
                        // into a scroll below.
                        TAPPED_ITEM = Mathf.Round(@global.SHOP_OFFSET) + 1;
                        if (TAPPED_ITEM < ITEM_COUNT)
                        {
                            ((scr_Shop_Item)
                                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                                    typeof (scr_Shop_Item))).SCALER2.transform.localScale =
                                new Vector3(0.95f, 0.95f, 0.95f);
                            ACTION = "ITEM";
                        }
                    }
                }
                else if (HIT.collider.name == "ITEM_MASK_RIGHT2")
                {
                    if (CONFIRM_MENU_STATE == "NONE" && !CORRECTING)
                    {
                        // RIGHT2 is two past the centre: with offset 3, item 5.
                        TAPPED_ITEM = Mathf.Round(@global.SHOP_OFFSET) + 2;
                        if (TAPPED_ITEM < ITEM_COUNT)
                        {
                            ((scr_Shop_Item)
                                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                                    typeof (scr_Shop_Item))).SCALER2.transform.localScale =
                                new Vector3(0.95f, 0.95f, 0.95f);
                            ACTION = "ITEM";
                        }
                    }
                }
                else if (HIT.collider.name == "ITEM_MASK_LEFT1")
                {
                    if (CONFIRM_MENU_STATE == "NONE" && !CORRECTING)
                    {
                        // Left masks count back from the centre; an index below 0, at the start of
                        // the row, leaves ACTION empty and the press scrolls instead.
                        TAPPED_ITEM = Mathf.Round(@global.SHOP_OFFSET) - 1;
                        if (TAPPED_ITEM >= 0)
                        {
                            ((scr_Shop_Item)
                                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                                    typeof (scr_Shop_Item))).SCALER2.transform.localScale =
                                new Vector3(0.95f, 0.95f, 0.95f);
                            ACTION = "ITEM";
                        }
                    }
                }
                else if (HIT.collider.name == "ITEM_MASK_LEFT2")
                {
                    if (CONFIRM_MENU_STATE == "NONE" && !CORRECTING)
                    {
                        TAPPED_ITEM = Mathf.Round(@global.SHOP_OFFSET) - 2;
                        if (TAPPED_ITEM >= 0)
                        {
                            ((scr_Shop_Item)
                                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                                    typeof (scr_Shop_Item))).SCALER2.transform.localScale =
                                new Vector3(0.95f, 0.95f, 0.95f);
                            ACTION = "ITEM";
                        }
                    }
                }
                else if (HIT.collider.name == "BUTTON_BACK")
                {
                    // Back works even with a dialog open; on release BACK_FADE closes any dialog
                    // itself.
                    ACTION = "BACK";
                    BUTTON_BACK.transform.GetChild(0).transform.localScale =
                        new Vector3(0.95f, 0.95f, 0.95f);
                }
                else if (HIT.collider.name == "TAB_CARS")
                {
                    // A tab reacts only if it is not already current; the pressed look pushes the
                    // slider down to -0.5.
                    if (@global.SHOP_MODE != "CARS")
                    {
                        ACTION = "CARS";
                        var sliderPos = TAB_CARS_SLIDER.transform.localPosition;
                        sliderPos.y = -0.5f;
                        TAB_CARS_SLIDER.transform.localPosition = sliderPos;
                        TAB_CARS_MESH.transform.renderer.material.SetColor(
                            "_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
                    }
                }
                else if (HIT.collider.name == "TAB_LIGHTS")
                {
                    if (@global.SHOP_MODE != "LIGHTS")
                    {
                        ACTION = "LIGHTS";
                        var sliderPos = TAB_LIGHTS_SLIDER.transform.localPosition;
                        sliderPos.y = -0.5f;
                        TAB_LIGHTS_SLIDER.transform.localPosition = sliderPos;
                        TAB_LIGHTS_MESH.transform.renderer.material.SetColor(
                            "_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
                    }
                }
                else if (HIT.collider.name == "TAB_FOG")
                {
                    if (@global.SHOP_MODE != "FOG")
                    {
                        ACTION = "FOG";
                        var sliderPos = TAB_FOG_SLIDER.transform.localPosition;
                        sliderPos.y = -0.5f;
                        TAB_FOG_SLIDER.transform.localPosition = sliderPos;
                        TAB_FOG_MESH.transform.renderer.material.SetColor(
                            "_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
                    }
                }
                else if (HIT.collider.name == "TAB_MORE")
                {
                    if (@global.SHOP_MODE != "MORE")
                    {
                        ACTION = "MORE";
                        var sliderPos = TAB_MORE_SLIDER.transform.localPosition;
                        sliderPos.y = -0.5f;
                        TAB_MORE_SLIDER.transform.localPosition = sliderPos;
                        TAB_MORE_MESH.transform.renderer.material.SetColor(
                            "_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
                    }
                }
                else if (HIT.collider.name == "MONEY" || HIT.collider.name == "MORE")
                    if (@global.SHOP_MODE != "MORE")
                    {
                        // The money counter and the MORE label both lead to the MORE tab, so both
                        // scale down together; they are ignored when MORE is already showing.
                        ACTION = "MONEY";
                        MONEY_SCALER.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
                        MORE.transform.GetChild(0).transform.localScale =
                            new Vector3(0.95f, 0.95f, 0.95f);
                    }
                // Nothing claimed the press and no dialog is open, so it is a scroll at once, with
                // STUCK false so no threshold applies.
                if (ACTION == string.Empty && CONFIRM_MENU_STATE == "NONE")
                {
                    ACTION = "SCROLL";
                    SCROLLING = true;
                    STUCK = false;
                }
                // With a dialog open, a hit on one of its buttons replaces whatever ACTION the
                // checks above set.
                if (CONFIRM_MENU_STATE == "ITEM")
                {
                    // Pressed look on the button's first child; release checks the pointer is
                    // still over it.
                    if (HIT.collider.name == "BUTTON_OK")
                    {
                        ACTION = "OK";
                        CONFIRM_BUTTON_OK.transform.GetChild(0).transform.localScale =
                            new Vector3(0.95f, 0.95f, 0.95f);
                    }
                    else if (HIT.collider.name == "BUTTON_YES")
                    {
                        ACTION = "YES";
                        CONFIRM_BUTTON_YES.transform.GetChild(0).transform.localScale =
                            new Vector3(0.95f, 0.95f, 0.95f);
                    }
                    else if (HIT.collider.name == "BUTTON_NO")
                    {
                        ACTION = "NO";
                        CONFIRM_BUTTON_NO.transform.GetChild(0).transform.localScale =
                            new Vector3(0.95f, 0.95f, 0.95f);
                    }
                }
                else if (CONFIRM_MENU_STATE == "RESTORE")
                    if (HIT.collider.name == "BUTTON_OK")
                    {
                        // Restore dialogs use the same button names and pressed look as the item
                        // dialog.
                        ACTION = "OK";
                        CONFIRM_BUTTON_OK.transform.GetChild(0).transform.localScale =
                            new Vector3(0.95f, 0.95f, 0.95f);
                    }
                    else if (HIT.collider.name == "BUTTON_YES")
                    {
                        ACTION = "YES";
                        CONFIRM_BUTTON_YES.transform.GetChild(0).transform.localScale =
                            new Vector3(0.95f, 0.95f, 0.95f);
                    }
                    else if (HIT.collider.name == "BUTTON_NO")
                    {
                        ACTION = "NO";
                        CONFIRM_BUTTON_NO.transform.GetChild(0).transform.localScale =
                            new Vector3(0.95f, 0.95f, 0.95f);
                    }
            }
            else if (Input.GetMouseButton(0))
            {
                // Refreshes the hit each held frame for the drag delta and the dialog checks.
                HIT = GET_RAY_HITS();
                // Either axis counts. With a threshold of 10, a 12-pixel move sideways or
                // vertically cancels the press and turns it into a scroll.
                if (STUCK == true && CONFIRM_MENU_STATE == "NONE")
                    if (Mathf.Abs(Input.mousePosition.x - MOUSE_START.x) > SCROLL_STICKINESS ||
                        Mathf.Abs(Input.mousePosition.y - MOUSE_START.y) > SCROLL_STICKINESS)
                    {
                        // Each branch undoes the pressed look its mouse-down gave. Tabs go back to
                        // y -0.4 and alpha 0.25, their idle look, because only tabs that are not
                        // current can be pressed.
                        if (ACTION == "ITEM")
                            ((scr_Shop_Item)
                                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                                    typeof (scr_Shop_Item))).SCALER2.transform.localScale =
                                new Vector3(1f, 1f, 1f);
                        else if (ACTION == "BACK")
                            BUTTON_BACK.transform.GetChild(0).transform.localScale =
                                new Vector3(1f, 1f, 1f);
                        else if (ACTION == "CARS")
                        {
                            var sliderPos = TAB_CARS_SLIDER.transform.localPosition;
                            sliderPos.y = -0.4f;
                            TAB_CARS_SLIDER.transform.localPosition = sliderPos;
                            TAB_CARS_MESH.transform.renderer.material.SetColor(
                                "_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        }
                        else if (ACTION == "LIGHTS")
                        {
                            var sliderPos = TAB_LIGHTS_SLIDER.transform.localPosition;
                            sliderPos.y = -0.4f;
                            TAB_LIGHTS_SLIDER.transform.localPosition = sliderPos;
                            TAB_LIGHTS_MESH.transform.renderer.material.SetColor(
                                "_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        }
                        else if (ACTION == "FOG")
                        {
                            var sliderPos = TAB_FOG_SLIDER.transform.localPosition;
                            sliderPos.y = -0.4f;
                            TAB_FOG_SLIDER.transform.localPosition = sliderPos;
                            TAB_FOG_MESH.transform.renderer.material.SetColor(
                                "_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        }
                        else if (ACTION == "MORE")
                        {
                            var sliderPos = TAB_MORE_SLIDER.transform.localPosition;
                            sliderPos.y = -0.4f;
                            TAB_MORE_SLIDER.transform.localPosition = sliderPos;
                            TAB_MORE_MESH.transform.renderer.material.SetColor(
                                "_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        }
                        else if (ACTION == "MONEY")
                        {
                            MONEY_SCALER.transform.localScale = new Vector3(1f, 1f, 1f);
                            MORE.transform.GetChild(0).transform.localScale =
                                new Vector3(1f, 1f, 1f);
                        }
                        // The scroll below runs on this same frame, with HIT_OLD still at the
                        // press point, so all the movement since the press is applied at once.
                        ACTION = "SCROLL";
                        STUCK = false;
                        SCROLLING = true;
                    }
                // A hit point moving 0.5 units left gives momentum 1 and adds 0.1 to the offset;
                // dragging left raises the offset, dragging right lowers it.
                if (ACTION == "SCROLL" && CONFIRM_MENU_STATE == "NONE")
                {
                    SCROLLING = true;
                    SCROLL_MOMENTUM = (HIT_OLD.x - HIT.point.x)*2f;
                    @global.SHOP_OFFSET += SCROLL_MOMENTUM/10f;
                }
                // Sliding off a pressed dialog button restores its scale and clears ACTION, so
                // releasing away from it does nothing.
                if (CONFIRM_MENU_STATE == "ITEM")
                {
                    print(ACTION);
                    if (ACTION == "OK")
                    {
                        if (HIT.collider.name != "BUTTON_OK")
                        {
                            CONFIRM_BUTTON_OK.transform.GetChild(0).transform.localScale =
                                new Vector3(1f, 1f, 1f);
                            ACTION = string.Empty;
                        }
                    }
                    else if (ACTION == "YES")
                    {
                        if (HIT.collider.name != "BUTTON_YES")
                        {
                            print("OFF YES");
                            CONFIRM_BUTTON_YES.transform.GetChild(0).transform.
                                localScale = new Vector3(1f, 1f, 1f);
                            ACTION = string.Empty;
                        }
                    }
                    else if (ACTION == "NO" && HIT.collider.name != "BUTTON_NO")
                    {
                        CONFIRM_BUTTON_NO.transform.GetChild(0).transform.localScale =
                            new Vector3(1f, 1f, 1f);
                        ACTION = string.Empty;
                    }
                }
                else if (CONFIRM_MENU_STATE == "RESTORE")
                    if (ACTION == "OK")
                    {
                        if (HIT.collider.name != "BUTTON_OK")
                        {
                            CONFIRM_BUTTON_OK.transform.GetChild(0).transform.localScale
                                = new Vector3(1f, 1f, 1f);
                            ACTION = string.Empty;
                        }
                    }
                    else if (ACTION == "YES")
                    {
                        if (HIT.collider.name != "BUTTON_YES")
                        {
                            CONFIRM_BUTTON_YES.transform.GetChild(0).transform.localScale
                                = new Vector3(1f, 1f, 1f);
                            ACTION = string.Empty;
                        }
                    }
                    else if (ACTION == "NO" && HIT.collider.name != "BUTTON_NO")
                    {
                        CONFIRM_BUTTON_NO.transform.GetChild(0).transform.localScale
                            = new Vector3(1f, 1f, 1f);
                        ACTION = string.Empty;
                    }
                // Updated last so the next frame's delta measures only that frame's movement.
                HIT_OLD.x = HIT.point.x;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // The release hit is what the dialog checks below compare against.
                HIT = GET_RAY_HITS();
                // Fires only if the row had settled; ITEM_PRESSED then decides between selecting,
                // buying and scrolling to the item.
                if (ACTION == "ITEM")
                {
                    if (!CORRECTING)
                    {
                        ((scr_Shop_Item) @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                            typeof (scr_Shop_Item))).SCALER2.transform.localScale = new Vector3(1f,
                            1f, 1f);
                        @global.SOUND_CLICK.Play();
                        ITEM_PRESSED();
                    }
                }
                else if (ACTION == "BACK")
                {
                    BUTTON_BACK.transform.GetChild(0).transform.localScale = new Vector3
                        (1f, 1f, 1f);
                    @global.SOUND_CLICK.Play();
                    BACK_FADE();
                }
                else if (ACTION == "CARS")
                {
                    // A switch puts exactly one tab in the selected look and loads that tab's
                    // stored offset as both offset and target, so there is no easing. It then
                    // flashes, rebuilds the row and closes any dialog.
                    if (@global.SHOP_MODE != "CARS")
                    {
                        var carsPos = TAB_CARS_SLIDER.transform.localPosition;
                        carsPos.y = 0;
                        TAB_CARS_SLIDER.transform.localPosition = carsPos;
                        TAB_CARS_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.5f));
                        var lightsPos = TAB_LIGHTS_SLIDER.transform.localPosition;
                        lightsPos.y = -0.4f;
                        TAB_LIGHTS_SLIDER.transform.localPosition = lightsPos;
                        TAB_LIGHTS_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        var fogPos = TAB_FOG_SLIDER.transform.localPosition;
                        fogPos.y = -0.4f;
                        TAB_FOG_SLIDER.transform.localPosition = fogPos;
                        TAB_FOG_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        var morePos = TAB_MORE_SLIDER.transform.localPosition;
                        morePos.y = -0.4f;
                        TAB_MORE_SLIDER.transform.localPosition = morePos;
                        TAB_MORE_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        // SHOP_MODE must change before REFRESH_ITEMS, which takes the item count
                        // and each item's TYPE from it.
                        @global.SHOP_MODE = "CARS";
                        @global.SHOP_OFFSET = CARS_SCROLL;
                        OVERSCROLL_TARGET = @global.SHOP_OFFSET;
                        WHITE_FLASH();
                        REFRESH_ITEMS();
                        CLOSE_CONFIRM_MENU();
                    }
                    @global.SOUND_CLICK.Play();
                }
                else if (ACTION == "LIGHTS")
                {
                    if (@global.SHOP_MODE != "LIGHTS")
                    {
                        var carsPos = TAB_CARS_SLIDER.transform.localPosition;
                        carsPos.y = -0.4f;
                        TAB_CARS_SLIDER.transform.localPosition = carsPos;
                        TAB_CARS_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        var lightsPos = TAB_LIGHTS_SLIDER.transform.localPosition;
                        lightsPos.y = 0;
                        TAB_LIGHTS_SLIDER.transform.localPosition = lightsPos;
                        TAB_LIGHTS_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.5f));
                        var fogPos = TAB_FOG_SLIDER.transform.localPosition;
                        fogPos.y = -0.4f;
                        TAB_FOG_SLIDER.transform.localPosition = fogPos;
                        TAB_FOG_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        var morePos = TAB_MORE_SLIDER.transform.localPosition;
                        morePos.y = -0.4f;
                        TAB_MORE_SLIDER.transform.localPosition = morePos;
                        TAB_MORE_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        @global.SHOP_MODE = "LIGHTS";
                        @global.SHOP_OFFSET = LIGHTS_SCROLL;
                        OVERSCROLL_TARGET = @global.SHOP_OFFSET;
                        WHITE_FLASH();
                        REFRESH_ITEMS();
                        CLOSE_CONFIRM_MENU();
                    }
                    @global.SOUND_CLICK.Play();
                }
                else if (ACTION == "FOG")
                {
                    if (@global.SHOP_MODE != "FOG")
                    {
                        var carsPos = TAB_CARS_SLIDER.transform.localPosition;
                        carsPos.y = -0.4f;
                        TAB_CARS_SLIDER.transform.localPosition = carsPos;
                        TAB_CARS_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        var lightsPos = TAB_LIGHTS_SLIDER.transform.localPosition;
                        lightsPos.y = -0.4f;
                        TAB_LIGHTS_SLIDER.transform.localPosition = lightsPos;
                        TAB_LIGHTS_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        var fogPos = TAB_FOG_SLIDER.transform.localPosition;
                        fogPos.y = 0;
                        TAB_FOG_SLIDER.transform.localPosition = fogPos;
                        TAB_FOG_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.5f));
                        var morePos = TAB_MORE_SLIDER.transform.localPosition;
                        morePos.y = -0.4f;
                        TAB_MORE_SLIDER.transform.localPosition = morePos;
                        TAB_MORE_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        @global.SHOP_MODE = "FOG";
                        @global.SHOP_OFFSET = FOG_SCROLL;
                        OVERSCROLL_TARGET = @global.SHOP_OFFSET;
                        WHITE_FLASH();
                        REFRESH_ITEMS();
                        CLOSE_CONFIRM_MENU();
                    }
                    @global.SOUND_CLICK.Play();
                }
                else if (ACTION == "MORE" || ACTION == "MONEY")
                {
                    // Both labels are restored because a MONEY press scaled both; a press on the
                    // MORE tab itself never scaled them, and resetting is harmless.
                    MONEY_SCALER.transform.localScale = new Vector3(1f, 1f, 1f);
                    MORE.transform.GetChild(0).transform.localScale = new Vector3(1f,
                        1f, 1f);
                    if (@global.SHOP_MODE != "MORE")
                    {
                        var carsPos = TAB_CARS_SLIDER.transform.localPosition;
                        carsPos.y = -0.4f;
                        TAB_CARS_SLIDER.transform.localPosition = carsPos;
                        TAB_CARS_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        var lightsPos = TAB_LIGHTS_SLIDER.transform.localPosition;
                        lightsPos.y = -0.4f;
                        TAB_LIGHTS_SLIDER.transform.localPosition = lightsPos;
                        TAB_LIGHTS_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        var fogPos = TAB_FOG_SLIDER.transform.localPosition;
                        fogPos.y = -0.4f;
                        TAB_FOG_SLIDER.transform.localPosition = fogPos;
                        TAB_FOG_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.25f));
                        var morePos = TAB_MORE_SLIDER.transform.localPosition;
                        morePos.y = 0;
                        TAB_MORE_SLIDER.transform.localPosition = morePos;
                        TAB_MORE_MESH.transform.renderer.material.SetColor("_TintColor",
                            new Color(0.5f, 0.5f, 0.5f, 0.5f));
                        @global.SHOP_MODE = "MORE";
                        @global.SHOP_OFFSET = MORE_SCROLL;
                        OVERSCROLL_TARGET = @global.SHOP_OFFSET;
                        WHITE_FLASH();
                        REFRESH_ITEMS();
                        CLOSE_CONFIRM_MENU();
                    }
                    @global.SOUND_CLICK.Play();
                }
                else if (ACTION == "SCROLL" && CONFIRM_MENU_STATE == "NONE")
                    FIND_OVERSCROLL();
                // Dialog buttons act on release only if the pointer is still over the same button.
                if (CONFIRM_MENU_STATE == "ITEM")
                {
                    if (ACTION == "OK")
                    {
                        if (HIT.collider.name == "BUTTON_OK")
                        {
                            CONFIRM_BUTTON_OK.transform.GetChild(0).transform.localScale
                                = new Vector3(1f, 1f, 1f);
                            CLOSE_CONFIRM_MENU();
                        }
                    }
                    else if (ACTION == "YES")
                    {
                        if (HIT.collider.name == "BUTTON_YES")
                        {
                            // The animation counts from the amount before the purchase; START must
                            // be read before MONEY changes.
                            MONEY_TEXT.AddComponent(typeof (scr_Money_Animation));
                            ((scr_Money_Animation) MONEY_TEXT.GetComponent(
                                typeof (scr_Money_Animation))).START = @global.MONEY;
                            // Takes the price from the current tab's table, for example 500 coins
                            // and price 300 leave 200. There is no MORE branch, because
                            // OPEN_CONFIRM_MENU only produces YESNO on the three priced tabs.
                            if (@global.SHOP_MODE == "CARS")
                                @global.MONEY = (int) (@global.MONEY -
                                                       @global.SHOP_CARS_PRICE[(int) TAPPED_ITEM]);
                            else if (@global.SHOP_MODE == "LIGHTS")
                                @global.MONEY =
                                    (int) (@global.MONEY -
                                           @global.SHOP_LIGHTS_PRICE[(int) TAPPED_ITEM]);
                            else if (@global.SHOP_MODE == "FOG")
                                @global.MONEY =
                                    (int)
                                        (@global.MONEY -
                                         @global.SHOP_FOG_PRICE[(int) TAPPED_ITEM]);
                            ((scr_Money_Animation) MONEY_TEXT.GetComponent(
                                typeof (scr_Money_Animation))).END = @global.MONEY;
                            ((scr_Money_Animation) MONEY_TEXT.GetComponent(
                                typeof (scr_Money_Animation))).DURATION = 15f;
                            // Effects are placed at the bought item's world x.
                            @global.SOUND_PURCHASE.Play();
                            var sparks =
                                (GameObject)
                                    Instantiate((GameObject)
                                        Resources.Load(
                                            "Prefabs/Shop/pfb_Shop_Sparks",
                                            typeof (GameObject)));
                            var sparksX =
                                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].transform.position
                                    .x;
                            var sparksPos = sparks.transform.position;
                            sparksPos.x = sparksX;
                            sparks.transform.position = sparksPos;
                            // Parented to the item's parent rather than the item, so they survive
                            // REFRESH_ITEMS below, which destroys every item object.
                            sparks.transform.parent =
                                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].transform.parent;
                            var glow =
                                (GameObject)
                                    Instantiate((GameObject)
                                        Resources.Load(
                                            "Prefabs/Shop/pfb_Shop_Glow",
                                            typeof (GameObject)));
                            var glowX =
                                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].transform.position
                                    .x;
                            var glowPos = glow.transform.position;
                            glowPos.x = glowX;
                            glow.transform.position = glowPos;
                            glow.transform.parent =
                                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].transform.parent;
                            // Ownership and selection are written before REFRESH_ITEMS rebuilds
                            // every item object.
                            if (@global.SHOP_MODE == "CARS")
                            {
                                @global.SHOP_CARS_OWNED[(int) TAPPED_ITEM] = true;
                                @global.SHOP_CARS_SELECTED = TAPPED_ITEM;
                            }
                            if (@global.SHOP_MODE == "LIGHTS")
                            {
                                @global.SHOP_LIGHTS_OWNED[(int) TAPPED_ITEM] = true;
                                @global.SHOP_LIGHTS_SELECTED = TAPPED_ITEM;
                            }
                            if (@global.SHOP_MODE == "FOG")
                            {
                                @global.SHOP_FOG_OWNED[(int) TAPPED_ITEM] = true;
                                @global.SHOP_FOG_SELECTED = TAPPED_ITEM;
                            }
                            REFRESH_ITEMS();
                            // Runs after REFRESH_ITEMS so the shine attaches to the new object at
                            // TAPPED_ITEM, not a destroyed one; delay 10 here against 0 for a
                            // plain selection.
                            CREATE_SHINE(10f);
                            CONFIRM_BUTTON_YES.transform.GetChild(0).transform.localScale =
                                new Vector3(1f, 1f, 1f);
                            // Closes before saving; prefs then store the lower money and new
                            // ownership, and the coin total is sent to the components on this
                            // GameObject.
                            CLOSE_CONFIRM_MENU();
                            ((scr_Prefs) @global.PREFS.GetComponent(typeof (scr_Prefs))).SET_PREFS
                                ();
                            SendMessage("UNIBILL_SYNC_COINS", @global.MONEY);
                        }
                    }
                    else if (ACTION == "NO")
                        if (HIT.collider.name == "BUTTON_NO")
                        {
                            CONFIRM_BUTTON_NO.transform.GetChild(0).transform.
                                localScale = new Vector3(1f, 1f, 1f);
                            CLOSE_CONFIRM_MENU();
                        }
                }
                else if (CONFIRM_MENU_STATE == "RESTORE")
                    if (ACTION == "OK")
                    {
                        // The first restore dialog and the second, OK-only one share the "RESTORE"
                        // state, so this OK branch closes the second.
                        if (HIT.collider.name == "BUTTON_OK")
                        {
                            CONFIRM_BUTTON_OK.transform.GetChild(0).transform.
                                localScale = new Vector3(1f, 1f, 1f);
                            CLOSE_CONFIRM_MENU();
                        }
                    }
                    else if (ACTION == "YES")
                    {
                        // YES and NO here need no hit check, because the held branch already
                        // cleared ACTION if the pointer left the button.
                        CONFIRM_BUTTON_YES.transform.GetChild(0).transform.localScale
                            = new Vector3(1f, 1f, 1f);
                        SendMessage("UNIBILL_RESTORE_PURCHASES");
                        // Close must come before opening the second dialog: it destroys CONFIRM
                        // and sets the state to "NONE", which would wipe out the new dialog if it
                        // ran afterwards.
                        CLOSE_CONFIRM_MENU();
                        OPEN_RESTORE_CONFIRM2();
                    }
                    else if (ACTION == "NO")
                    {
                        CONFIRM_BUTTON_NO.transform.GetChild(0).transform.localScale
                            = new Vector3(1f, 1f, 1f);
                        CLOSE_CONFIRM_MENU();
                    }
                // Cleared after every release, so easing resumes next frame and the next press
                // starts without a leftover action.
                ACTION = string.Empty;
            }
            // Escape closes an open dialog first. It leaves the shop only when no dialog is open.
            // Only the frame the key goes down counts, so one press does one of the two.
            if (Input.GetKeyDown(KeyCode.Escape))
                if (CONFIRM_MENU_STATE == "NONE")
                    BACK_FADE();
                else
                    CLOSE_CONFIRM_MENU();
        }
        else if (@global.PAUSE == 8)
        {
        }
    }

    /// <summary>
    /// Casts up to 300 units from the pointer and returns the nearest hit. If the ray hits nothing,
    /// indexing the empty array throws, so every pointer position is expected to be over some
    /// collider.
    /// </summary>
    public virtual RaycastHit GET_RAY_HITS()
    {
        RAY = this.camera.ScreenPointToRay(Input.mousePosition);
        RAY_HITS = Physics.RaycastAll(RAY, 300f);
        RaycastHit NEAREST = RAY_HITS[0];
        // RaycastAll returns hits in no set order, so a linear scan keeps the smallest distance;
        // on a tie the earlier hit wins.
        foreach (RaycastHit RAY_HIT in RAY_HITS) if (RAY_HIT.distance < NEAREST.distance) NEAREST = RAY_HIT;
        return NEAREST;
    }

    /// <summary>
    /// Picks the item the row settles on after a drag: the rounded offset, plus half the last
    /// momentum rounded when it exceeds 1, clamped to 0..ITEM_COUNT-1. Offset 2.4 with momentum 3
    /// gives 2 + Round(1.5) = 4, since Mathf.Round takes .5 to the even integer; momentum 0.8 gives
    /// 2.
    /// </summary>
    public virtual void FIND_OVERSCROLL()
    {
        OVERSCROLL_TARGET = Mathf.Round(@global.SHOP_OFFSET);
        if (Mathf.Abs(SCROLL_MOMENTUM) > 1f)
            OVERSCROLL_TARGET += Mathf.Round(SCROLL_MOMENTUM/2f);
        if (OVERSCROLL_TARGET < 0f)
            OVERSCROLL_TARGET = 0;
        if (OVERSCROLL_TARGET > ITEM_COUNT - 1f)
            OVERSCROLL_TARGET = ITEM_COUNT - 1;
    }

    /// <summary>
    /// Removes any running fade-out first, so an earlier flash's fade does not run alongside the
    /// new one, then sets 55% white and starts a fresh one-second fade.
    /// </summary>
    public virtual void WHITE_FLASH()
    {
        if (FADER2.GetComponent(typeof (scr_Fade_Out))) Destroy(FADER2.GetComponent(typeof (scr_Fade_Out)));
        FADER2.transform.renderer.material.SetColor("_TintColor", new Color(1f, 1f, 1f, 0.55f));
        var fadeOut = (scr_Fade_Out) FADER2.AddComponent(typeof (scr_Fade_Out));
        fadeOut.DURATION = 1f;
    }

    /// <summary>
    /// Destroys every entry of the whole array, not only the first ITEM_COUNT, so items left over
    /// from a longer tab go too. The array must be at least as long as the largest tab, since new
    /// items fill indices 0 to ITEM_COUNT-1. An unrecognised SHOP_MODE keeps the previous
    /// ITEM_COUNT.
    /// </summary>
    public virtual void REFRESH_ITEMS()
    {
        for (COUNT = 0; COUNT < @global.SHOP_ITEM_ARRAY.Length; COUNT++)
            Destroy(@global.SHOP_ITEM_ARRAY[(int) COUNT]);
        if (@global.SHOP_MODE == "CARS")
            ITEM_COUNT = @global.SHOP_CARS_AMOUNT;
        else if (@global.SHOP_MODE == "LIGHTS")
            ITEM_COUNT = @global.SHOP_LIGHTS_AMOUNT;
        else if (@global.SHOP_MODE == "FOG")
            ITEM_COUNT = @global.SHOP_FOG_AMOUNT;
        else if (@global.SHOP_MODE == "MORE")
            ITEM_COUNT = @global.SHOP_MORE_AMOUNT;
        for (COUNT = 0; COUNT < ITEM_COUNT; COUNT++)
        {
            NEW_ITEM =
                (GameObject)
                    Instantiate((GameObject)
                        Resources.Load("Prefabs/Shop/pfb_Shop_Item", typeof (GameObject)));
            ((scr_Shop_Item) NEW_ITEM.GetComponent(typeof (scr_Shop_Item))).INDEX = COUNT;
            ((scr_Shop_Item) NEW_ITEM.GetComponent(typeof (scr_Shop_Item))).TYPE = @global.SHOP_MODE;
            @global.SHOP_ITEM_ARRAY[(int) COUNT] = NEW_ITEM;
        }
    }

    /// <summary>
    /// Builds the item dialog for TAPPED_ITEM. The item's STATE and the current tab's price pick
    /// the mode, and the mode picks the text and buttons.
    /// </summary>
    public virtual void OPEN_CONFIRM_MENU()
    {
        CONFIRM =
            (GameObject)
                Instantiate((GameObject)
                    Resources.Load("Prefabs/Shop/pfb_Shop_Confirm", typeof (GameObject)));
        // Text size follows the same graphics rule as the shop labels, with the same product of
        // 64.
        CONFIRM_TEXT = CONFIRM.transform.Find("TEXT").gameObject;
        if (@global.OPTIONS_GRAPHICS == true)
        {
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).characterSize = 1f;
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).fontSize = 64;
        }
        else
        {
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).characterSize = 2f;
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).fontSize = 32;
        }
        // An UNOWNED item becomes YESNO when money covers the price, so 300 coins for a 300 price
        // still buys, and NOTENOUGH at 299; a LOCKED item gets LOCKED.
        if (@global.SHOP_MODE == "CARS")
        {
            if (((scr_Shop_Item)
                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(typeof (scr_Shop_Item)))
                    .STATE == "UNOWNED")
                if (@global.MONEY >= @global.SHOP_CARS_PRICE[(int) TAPPED_ITEM])
                    CONFIRM_MODE = "YESNO";
                else
                    CONFIRM_MODE = "NOTENOUGH";
            else if (((scr_Shop_Item)
                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(typeof (scr_Shop_Item)))
                         .STATE == "LOCKED")
                CONFIRM_MODE = "LOCKED";
        }
        else if (@global.SHOP_MODE == "LIGHTS")
        {
            if (((scr_Shop_Item)
                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(typeof (scr_Shop_Item)))
                    .STATE == "UNOWNED")
                if (@global.MONEY >= @global.SHOP_LIGHTS_PRICE[(int) TAPPED_ITEM])
                    CONFIRM_MODE = "YESNO";
                else
                    CONFIRM_MODE = "NOTENOUGH";
            else if (((scr_Shop_Item)
                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(typeof (scr_Shop_Item)))
                         .STATE == "LOCKED")
                CONFIRM_MODE = "LOCKED";
        }
        else if (@global.SHOP_MODE == "FOG")
        {
            if (((scr_Shop_Item)
                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(typeof (scr_Shop_Item)))
                    .STATE == "UNOWNED")
                if (@global.MONEY >= @global.SHOP_FOG_PRICE[(int) TAPPED_ITEM])
                    CONFIRM_MODE = "YESNO";
                else
                    CONFIRM_MODE = "NOTENOUGH";
            else if (((scr_Shop_Item)
                @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(typeof (scr_Shop_Item)))
                         .STATE == "LOCKED")
                CONFIRM_MODE = "LOCKED";
        }
        if (CONFIRM_MODE == "YESNO")
        {
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).text = "BUY THIS ITEM?";
            // YES and NO come from the same button prefab and are told apart by x (2 and -2), text
            // and name.
            CONFIRM_BUTTON_YES =
                (GameObject)
                    Instantiate((GameObject)
                        Resources.Load(
                            "Prefabs/Shop/pfb_Shop_Confirm_Button",
                            typeof (GameObject)));
            var yesPos = CONFIRM_BUTTON_YES.transform.position;
            yesPos.x = 2;
            CONFIRM_BUTTON_YES.transform.position = yesPos;
            ((TextMesh)
                CONFIRM_BUTTON_YES.transform.GetChild(0).transform.
                    Find("TEXT").GetComponent(typeof (TextMesh))).text = "YES!";
            // Parented under CONFIRM so closing the dialog removes them, and renamed to the names
            // Update compares colliders against.
            CONFIRM_BUTTON_YES.transform.parent = CONFIRM.transform;
            CONFIRM_BUTTON_YES.name = "BUTTON_YES";
            CONFIRM_BUTTON_NO =
                (GameObject)
                    Instantiate((GameObject)
                        Resources.Load(
                            "Prefabs/Shop/pfb_Shop_Confirm_Button",
                            typeof (GameObject)));
            var noPos = CONFIRM_BUTTON_NO.transform.position;
            noPos.x = -2;
            CONFIRM_BUTTON_NO.transform.position = noPos;
            ((TextMesh)
                CONFIRM_BUTTON_NO.transform.GetChild(0).transform.
                    Find("TEXT").GetComponent(typeof (TextMesh))).text = "NO...";
            CONFIRM_BUTTON_NO.transform.parent = CONFIRM.transform;
            CONFIRM_BUTTON_NO.name = "BUTTON_NO";
            if (@global.OPTIONS_GRAPHICS == true)
            {
                ((TextMesh)
                    CONFIRM_BUTTON_YES.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).characterSize = 1f;
                ((TextMesh)
                    CONFIRM_BUTTON_YES.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).fontSize = 64;
                ((TextMesh)
                    CONFIRM_BUTTON_NO.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).characterSize = 1f;
                ((TextMesh)
                    CONFIRM_BUTTON_NO.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).fontSize = 64;
            }
            else
            {
                ((TextMesh)
                    CONFIRM_BUTTON_YES.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).characterSize = 2f;
                ((TextMesh)
                    CONFIRM_BUTTON_YES.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).fontSize = 32;
                ((TextMesh)
                    CONFIRM_BUTTON_NO.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).characterSize = 2f;
                ((TextMesh)
                    CONFIRM_BUTTON_NO.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).fontSize = 32;
            }
        }
        if (CONFIRM_MODE == "NOTENOUGH")
        {
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).text = "NOT ENOUGH COINS";
            // Shrinks the dialog text for the not-enough message.
            CONFIRM_TEXT.transform.localScale = new Vector3(0.12f, 0.12f, 0.12f);
            CONFIRM_BUTTON_OK =
                (GameObject)
                    Instantiate((GameObject)
                        Resources.Load(
                            "Prefabs/Shop/pfb_Shop_Confirm_Button",
                            typeof (GameObject)));
            ((TextMesh)
                CONFIRM_BUTTON_OK.transform.GetChild(0).transform.
                    Find("TEXT").GetComponent(typeof (TextMesh))).text = "OK";
            // Same parenting and naming as YES and NO, so the OK branches in Update and
            // CLOSE_CONFIRM_MENU treat it alike.
            CONFIRM_BUTTON_OK.transform.parent = CONFIRM.transform;
            CONFIRM_BUTTON_OK.name = "BUTTON_OK";
            if (@global.OPTIONS_GRAPHICS == true)
            {
                ((TextMesh)
                    CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).characterSize = 1f;
                ((TextMesh)
                    CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).fontSize = 64;
            }
            else
            {
                ((TextMesh)
                    CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).characterSize = 2f;
                ((TextMesh)
                    CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).fontSize = 32;
            }
        }
        if (CONFIRM_MODE == "LOCKED")
        {
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).text = "LOCKED, SUCKA";
            CONFIRM_BUTTON_OK =
                (GameObject)
                    Instantiate((GameObject)
                        Resources.Load(
                            "Prefabs/Shop/pfb_Shop_Confirm_Button",
                            typeof (GameObject)));
            ((TextMesh)
                CONFIRM_BUTTON_OK.transform.GetChild(0).transform.
                    Find("TEXT").GetComponent(typeof (TextMesh))).text = "OK";
            CONFIRM_BUTTON_OK.transform.parent = CONFIRM.transform;
            CONFIRM_BUTTON_OK.name = "BUTTON_OK";
            if (@global.OPTIONS_GRAPHICS == true)
            {
                ((TextMesh)
                    CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).characterSize = 1f;
                ((TextMesh)
                    CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).fontSize = 64;
            }
            else
            {
                ((TextMesh)
                    CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).characterSize = 2f;
                ((TextMesh)
                    CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find(
                            "TEXT").GetComponent(typeof (TextMesh))).fontSize = 32;
            }
        }
        // Set for every mode, which switches Update's press, hold and release handling to the
        // dialog buttons.
        CONFIRM_MENU_STATE = "ITEM";
    }

    /// <summary>
    /// Plays the click, destroys the dialog with its child buttons and reopens normal input. Tab
    /// switches and BACK_FADE also call it.
    /// </summary>
    public virtual void CLOSE_CONFIRM_MENU()
    {
        @global.SOUND_CLICK.Play();
        Destroy(CONFIRM);
        CONFIRM_MENU_STATE = "NONE";
    }

    /// <summary>
    /// The first restore dialog comes as one prefab with its own text and buttons, so they are
    /// found by name rather than created.
    /// </summary>
    public virtual void OPEN_RESTORE_CONFIRM1()
    {
        CONFIRM =
            (GameObject)
                Instantiate((GameObject)
                    Resources.Load(
                        "Prefabs/Shop/pfb_Shop_Restore_Confirm1",
                        typeof (GameObject)));
        CONFIRM_TEXT = CONFIRM.transform.Find("TEXT").gameObject;
        CONFIRM_BUTTON_YES = CONFIRM.transform.Find("BUTTON_YES").gameObject;
        CONFIRM_BUTTON_NO = CONFIRM.transform.Find("BUTTON_NO").gameObject;
        if (@global.OPTIONS_GRAPHICS == true)
        {
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).characterSize = 1f;
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).fontSize = 64;
            ((TextMesh)
                CONFIRM_BUTTON_YES.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).characterSize = 1f;
            ((TextMesh)
                CONFIRM_BUTTON_YES.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).fontSize = 64;
            ((TextMesh)
                CONFIRM_BUTTON_NO.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).characterSize = 1f;
            ((TextMesh)
                CONFIRM_BUTTON_NO.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).fontSize = 64;
        }
        else
        {
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).characterSize = 2f;
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).fontSize = 32;
            ((TextMesh)
                CONFIRM_BUTTON_YES.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).characterSize = 2f;
            ((TextMesh)
                CONFIRM_BUTTON_YES.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).fontSize = 32;
            ((TextMesh)
                CONFIRM_BUTTON_NO.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).characterSize = 2f;
            ((TextMesh)
                CONFIRM_BUTTON_NO.transform.GetChild(0).transform.Find("TEXT")
                    .GetComponent(typeof (TextMesh))).fontSize = 32;
        }
        // Uses "RESTORE", so a release on YES sends the restore request and moves to the second
        // dialog.
        CONFIRM_MENU_STATE = "RESTORE";
    }

    /// <summary>
    /// Second restore dialog, shown after the request is sent; it has only an OK button.
    /// </summary>
    public virtual void OPEN_RESTORE_CONFIRM2()
    {
        CONFIRM =
            (GameObject)
                Instantiate((GameObject)
                    Resources.Load(
                        "Prefabs/Shop/pfb_Shop_Restore_Confirm2",
                        typeof (GameObject)));
        CONFIRM_TEXT = CONFIRM.transform.Find("TEXT").gameObject;
        CONFIRM_BUTTON_OK = CONFIRM.transform.Find("BUTTON_OK").gameObject;
        if (@global.OPTIONS_GRAPHICS == true)
        {
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).characterSize = 1f;
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).fontSize = 64;
            ((TextMesh)
                CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find("TEXT").
                    GetComponent(typeof (TextMesh))).characterSize = 1f;
            ((TextMesh)
                CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find("TEXT").
                    GetComponent(typeof (TextMesh))).fontSize = 64;
        }
        else
        {
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).characterSize = 2f;
            ((TextMesh) CONFIRM_TEXT.GetComponent(typeof (TextMesh))).fontSize = 32;
            ((TextMesh)
                CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find("TEXT").
                    GetComponent(typeof (TextMesh))).characterSize = 2f;
            ((TextMesh)
                CONFIRM_BUTTON_OK.transform.GetChild(0).transform.Find("TEXT").
                    GetComponent(typeof (TextMesh))).fontSize = 32;
        }
        // Keeps the "RESTORE" state so Update's RESTORE OK branch closes this dialog.
        CONFIRM_MENU_STATE = "RESTORE";
    }

    /// <summary>
    /// Acts only on the centred item; tapping a side item just sets it as the target, so with
    /// offset 3 a tap on RIGHT1 eases the row to item 4, and a second tap selects or buys it.
    /// </summary>
    public virtual void ITEM_PRESSED()
    {
        if (TAPPED_ITEM == Mathf.Round(@global.SHOP_OFFSET))
        {
            // On the three priced tabs an owned item is selected, and an unowned one opens the
            // dialog, which itself decides between YESNO, NOTENOUGH and LOCKED.
            if (@global.SHOP_MODE == "CARS")
                if (@global.SHOP_CARS_OWNED[(int) TAPPED_ITEM] == true)
                {
                    // Nothing happens when the item is already selected. Otherwise the old
                    // selection drops to OWNED and the tapped item becomes SELECTED, each redrawn
                    // with REFRESH_DISPLAY.
                    if (@global.SHOP_CARS_SELECTED != TAPPED_ITEM)
                    {
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[(int) @global.SHOP_CARS_SELECTED].GetComponent(
                                typeof (scr_Shop_Item))).STATE = "OWNED";
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[(int) @global.SHOP_CARS_SELECTED].GetComponent(
                                typeof (scr_Shop_Item))).REFRESH_DISPLAY();
                        // The new index is stored before the shine, which reads TAPPED_ITEM and
                        // not this value.
                        @global.SHOP_CARS_SELECTED = TAPPED_ITEM;
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].
                                GetComponent(typeof (scr_Shop_Item))).STATE = "SELECTED";
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].
                                GetComponent(typeof (scr_Shop_Item))).REFRESH_DISPLAY();
                        // Delay 0 shows the shine at once, unlike the delayed shine after a
                        // purchase.
                        CREATE_SHINE(0f);
                        // Only the cars tab sends this, naming the car by index, for example
                        // "CAR3" for item 3.
                        SendMessage("UNIBILL_PURCHASE", "CAR" + TAPPED_ITEM);
                    }
                }
                else
                    OPEN_CONFIRM_MENU();
            if (@global.SHOP_MODE == "LIGHTS")
                if (@global.SHOP_LIGHTS_OWNED[(int) TAPPED_ITEM] == true)
                {
                    if (@global.SHOP_LIGHTS_SELECTED != TAPPED_ITEM)
                    {
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[
                                (int) @global.SHOP_LIGHTS_SELECTED].
                                GetComponent(typeof (scr_Shop_Item))).STATE = "OWNED";
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[
                                (int) @global.SHOP_LIGHTS_SELECTED].
                                GetComponent(typeof (scr_Shop_Item))).REFRESH_DISPLAY();
                        @global.SHOP_LIGHTS_SELECTED = TAPPED_ITEM;
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                                typeof (scr_Shop_Item))).STATE = "SELECTED";
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                                typeof (scr_Shop_Item))).REFRESH_DISPLAY();
                        CREATE_SHINE(0f);
                    }
                }
                else
                    OPEN_CONFIRM_MENU();
            if (@global.SHOP_MODE == "FOG")
                if (@global.SHOP_FOG_OWNED[(int) TAPPED_ITEM] == true)
                {
                    if (@global.SHOP_FOG_SELECTED != TAPPED_ITEM)
                    {
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[(int) @global.SHOP_FOG_SELECTED].GetComponent
                                (typeof (scr_Shop_Item))).STATE = "OWNED";
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[(int) @global.SHOP_FOG_SELECTED].GetComponent
                                (typeof (scr_Shop_Item))).REFRESH_DISPLAY();
                        @global.SHOP_FOG_SELECTED = TAPPED_ITEM;
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                                typeof (scr_Shop_Item))).STATE = "SELECTED";
                        ((scr_Shop_Item)
                            @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].GetComponent(
                                typeof (scr_Shop_Item))).REFRESH_DISPLAY();
                        CREATE_SHINE(0f);
                    }
                }
                else
                    OPEN_CONFIRM_MENU();
            // MORE items map by index: 0 buys ad removal unless already removed, 1 to 4 buy coin
            // packs, 5 opens the restore dialog; any other index does nothing.
            if (@global.SHOP_MODE == "MORE")
            {
                if (TAPPED_ITEM == 0)
                {
                    if (!@global.REMOVE_ADS)
                        SendMessage("UNIBILL_PURCHASE", "REMOVE_ADS");
                }
                else if (TAPPED_ITEM == 1)
                    SendMessage("UNIBILL_PURCHASE", "COIN_PACK1");
                else if (TAPPED_ITEM == 2)
                    SendMessage("UNIBILL_PURCHASE", "COIN_PACK2");
                else if (TAPPED_ITEM == 3)
                    SendMessage("UNIBILL_PURCHASE", "COIN_PACK3");
                else if (TAPPED_ITEM == 4)
                    SendMessage("UNIBILL_PURCHASE", "COIN_PACK4");
                else if (TAPPED_ITEM == 5)
                    OPEN_RESTORE_CONFIRM1();
                print(TAPPED_ITEM);
            }
        }
        else
            OVERSCROLL_TARGET = TAPPED_ITEM;
    }

    /// <summary>
    /// Attaches a shine effect to the inner part of the item at TAPPED_ITEM (the first child of its
    /// first child) and passes DELAY on to scr_Shop_Shine.
    /// </summary>
    public virtual void CREATE_SHINE(float DELAY)
    {
        var itemTransform = @global.SHOP_ITEM_ARRAY[(int) TAPPED_ITEM].transform.GetChild(0)
                        .transform.GetChild(0).transform;
        var shine =
            (GameObject)
                Instantiate((GameObject)
                    Resources.Load("Prefabs/Shop/pfb_Shop_Shine", typeof (GameObject)));
        var shineX = itemTransform.transform.position.x;
        var shinePos = shine.transform.position;
        shinePos.x = shineX;
        shine.transform.position = shinePos;
        // The scale is set while the shine has no parent. Assigning transform.parent keeps the
        // world transform, so its world scale stays equal to the inner part's local scale.
        shine.transform.localScale = itemTransform.transform.localScale;
        shine.transform.parent = itemTransform;
        ((scr_Shop_Shine) shine.GetComponent(typeof (scr_Shop_Shine))).DELAY = DELAY;
    }

    /// <summary>
    /// Leaves the shop with a half-second fade to black and then the "Game" scene, saving prefs
    /// first.
    /// </summary>
    public virtual void BACK_FADE()
    {
        // Setting PAUSE to 8 first stops Update from taking input while the fade runs.
        @global.PAUSE = 8;
        if (CONFIRM_MENU_STATE != "NONE")
            CLOSE_CONFIRM_MENU();
        // Replacing the material drops the tint set in Start; the new one starts fully transparent
        // so scr_Fade_In can raise it.
        FADER1.renderer.material =
            (Material) Resources.Load("Materials/mat_Black", typeof (Material));
        FADER1.renderer.material.SetColor("_TintColor", new Color(0f, 0f, 0f, 0f));
        FADER1.AddComponent(typeof (scr_Fade_In));
        ((scr_Fade_In) FADER1.GetComponent(typeof (scr_Fade_In))).DURATION = 0.5f;
        ((scr_Fade_In) FADER1.GetComponent(typeof (scr_Fade_In))).GOTO = "Game";
        ((scr_Prefs) @global.PREFS.GetComponent(typeof (scr_Prefs))).SET_PREFS();
    }

    /// <summary>
    /// Adds AMOUNT coins, animates the counter from the old to the new total over a duration of 52,
    /// saves and sends the new total.
    /// </summary>
    public virtual void ADD_COINS(float AMOUNT)
    {
        @global.SOUND_ADD_MONEY.Play();
        ((scr_Shop) this.GetComponent(typeof (scr_Shop))).MONEY_TEXT.AddComponent(
            typeof (scr_Money_Animation));
        ((scr_Money_Animation) ((scr_Shop) this.GetComponent(typeof (scr_Shop))).MONEY_TEXT.
            GetComponent(typeof (scr_Money_Animation))).START = @global.MONEY;
        // The sum is cast to int, which truncates: 100 coins plus 2.7 gives 102.
        @global.MONEY = (int) (@global.MONEY + AMOUNT);
        ((scr_Money_Animation) ((scr_Shop) this.GetComponent(typeof (scr_Shop))).MONEY_TEXT.
            GetComponent(typeof (scr_Money_Animation))).END = @global.MONEY;
        ((scr_Money_Animation) ((scr_Shop) this.GetComponent(typeof (scr_Shop))).MONEY_TEXT.
            GetComponent(typeof (scr_Money_Animation))).DURATION = 52f;
        ((scr_Prefs) @global.PREFS.GetComponent(typeof (scr_Prefs))).SET_PREFS();
        // Saved before sending, so prefs already hold the new total when the UNIBILL_SYNC_COINS
        // message arrives.
        SendMessage("UNIBILL_SYNC_COINS", @global.MONEY);
    }

    public virtual void Main()
    {
    }
}
