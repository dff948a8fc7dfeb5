using UnityEngine;

/// <summary>
/// The death sequence: while the camera moves to the death view the fog turns red and the red mask
/// fades in; then the death menu opens with the score, the records, the medal and the coins.
/// </summary>
public class scr_Death : MonoBehaviour {

  [HideInInspector]
  public float DEATH_TIMER;
  [HideInInspector]
  public float DURATION;
  [HideInInspector]
  public float MASK_ALPHA;
  [HideInInspector]
  public Color START_FOG_COLOR;
  [HideInInspector]
  public Color END_FOG_COLOR;
  [HideInInspector]
  public Color TEMP_FOG_COLOR;
  [HideInInspector]
  public float COUNT;
  [HideInInspector]
  public float COUNT2;
  [HideInInspector]
  public float REPLACE_TOP_AT_POSITION;

  void Start () {
    DEATH_TIMER = 0;
    DURATION = 120;
    MASK_ALPHA = 0.5f;
    START_FOG_COLOR = RenderSettings.fogColor;
    END_FOG_COLOR = global.FOG_COLOR_RED;
    global.DEATH_SCORE = transform.Find("DEATH_SCORE").gameObject;
    global.DEATH_BEST = transform.Find("DEATH_BEST").gameObject;
    global.DEATH_NEW_RECORD = transform.Find("DEATH_NEW_RECORD").gameObject;
    global.DEATH_MEDAL = transform.Find("DEATH_MEDAL").gameObject;
    global.DEATH_CONTINUE = transform.Find("DEATH_CONTINUE").gameObject;
  }

  void Update () {
    // Counts only during the move to the death view, so the exit dialog holds it.
    if(global.PAUSE == 4)
    {
      DEATH_TIMER += global.FPS_RATIO;
      if(DEATH_TIMER < DURATION)
      {
        TEMP_FOG_COLOR = Color.Lerp(START_FOG_COLOR, END_FOG_COLOR, DEATH_TIMER / DURATION);
        RenderSettings.fogColor = TEMP_FOG_COLOR;
        global.RED_MASK.renderer.material.SetColor("_TintColor", new Color(0.5f, 0, 0, MASK_ALPHA * DEATH_TIMER / DURATION));
      }
      else
      {
        RenderSettings.fogColor = END_FOG_COLOR;
        global.RED_MASK.renderer.material.SetColor("_TintColor", new Color(0.5f, 0, 0, MASK_ALPHA));
        OPEN_MENU();
      }
    }
  }

  /// <summary>
  /// The run's score goes into the first of top slots 1 to 5 that holds less; the slots below move
  /// down one and the last drops. No such slot: no record.
  /// </summary>
  public virtual void OPEN_MENU () {
    global.PAUSE = 5;

    //Top Scores
    REPLACE_TOP_AT_POSITION = 0;
    for(COUNT = 5; COUNT >= 1; COUNT--)
      if(global.TOP_SCORES[(int)COUNT] < global.SCORE)
        REPLACE_TOP_AT_POSITION = COUNT;
    if(REPLACE_TOP_AT_POSITION > 0)
    {
      for(COUNT2 = 5; COUNT2 > REPLACE_TOP_AT_POSITION; COUNT2--)
        global.TOP_SCORES[(int)COUNT2] = global.TOP_SCORES[(int)COUNT2 - 1];
      global.TOP_SCORES[(int)REPLACE_TOP_AT_POSITION] = (int)global.SCORE;
    }

    //Money
    global.MONEY += global.RUN_MONEY;
    ((TextMesh)global.MONEY_DISPLAY_TEXT.GetComponent(typeof(TextMesh))).text = global.MONEY.ToString();
    ((TextMesh)global.MONEY_DISPLAY_TEXT.transform.GetChild(0).GetComponent(typeof(TextMesh))).text = global.MONEY.ToString();

    //Menu
    ((TextMesh)global.DEATH_SCORE.GetComponent(typeof(TextMesh))).text = global.SCORE.ToString();
    ((TextMesh)global.DEATH_BEST.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).text = "BEST: " + global.TOP_SCORES[1].ToString();
    if(REPLACE_TOP_AT_POSITION == 1)
      ((TextMesh)global.DEATH_NEW_RECORD.GetComponent(typeof(TextMesh))).text = "NEW RECORD";
    ((TextMesh)global.DEATH_CONTINUE.transform.GetChild(0).transform.Find("TEXT").GetComponent(typeof(TextMesh))).text = "CONTINUE";
    global.DEATH_MEDAL.AddComponent(typeof(scr_Medal_Set));
    global.DEATH_MEDAL.GetComponent<scr_Medal_Set>().VALUE = global.SCORE;
    global.DEATH_MEDAL.GetComponent<scr_Medal_Set>().INCREMENT_COUNT = true;
    // The menu's own leaderboards button is the one the death menu's taps press.
    global.BUTTON_LEADERBOARDS = transform.Find("BUTTON_LEADERBOARDS").gameObject;

    ((scr_Prefs)global.PREFS.GetComponent(typeof(scr_Prefs))).SET_PREFS();

    //Ads
    if(!global.REMOVE_ADS)
    {
      global.INTERSTITIAL_TIMER = 30;
      ((scr_Ad_Controller)global.AD.GetComponent(typeof(scr_Ad_Controller))).SHOW_BANNER();
    }
  }

}
