/*
 * While PAUSE is at least 0 and HOLD is false, adds global.TIME to TIME and scales the
 * "_TintColor" alpha from its starting value down to 0 over DURATION. It then removes itself, or
 * its object if DELETE is set, and loads GOTO if one is named.
 */
using UnityEngine;

public class scr_Fade_Out : MonoBehaviour {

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
        // START_ALPHA 0.8, DURATION 4 and TIME 1 give 0.6.
        FADE = (((-1) / DURATION) * TIME + 1) * START_ALPHA;
        COLOR.a = FADE;
        renderer.material.SetColor("_TintColor", COLOR);
        
        if(TIME >= DURATION)
        {
          // The last step can overshoot below 0, so alpha is pinned to exactly 0.
          COLOR.a = 0;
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
