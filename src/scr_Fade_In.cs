/*
 * While PAUSE is at least 0 and HOLD is false, adds global.TIME to TIME on each update and moves
 * the "_TintColor" alpha linearly from its starting value toward 0.5. Once TIME reaches DURATION,
 * it removes itself, or its whole object if DELETE is set, and then loads GOTO if one is named.
 */
using UnityEngine;

public class scr_Fade_In : MonoBehaviour {

  public float DURATION;
  public bool DELETE;
  public bool HOLD;
  public string GOTO = string.Empty;
  [HideInInspector]
  public float FADE;
  [HideInInspector]
  public float TIME;
  [HideInInspector]
  public Color COLOR;
  [HideInInspector]
  public float START_ALPHA;
  
	// Use this for initialization
	void Start () {
    COLOR = renderer.material.GetColor("_TintColor");
    START_ALPHA = COLOR.a;
	}
	
	// Update is called once per frame
	void Update () {
  
    if(global.PAUSE >= 0)
    {
      if(HOLD == false)
      {
        TIME = TIME + global.TIME;
    
        COLOR = renderer.material.GetColor("_TintColor");
        // A start alpha of 0, DURATION 2 and TIME 1 give 0.25.
        FADE = START_ALPHA + (0.5f - START_ALPHA) * (TIME / DURATION);
        COLOR.a = FADE;
        renderer.material.SetColor("_TintColor", COLOR);
        
      if(TIME >= DURATION)
      {
        COLOR.a = 1;
        renderer.material.SetColor("_TintColor", COLOR);
        
        if(DELETE == false)
          Destroy(this);
        else
          Destroy(gameObject);
        
        if(GOTO != string.Empty)
          Application.LoadLevel(GOTO);
      }
      }
    }
	}

}
