/*
 * Moves this renderer's "_TintColor" from COLOR_START to COLOR_END linearly over DURATION of
 * accumulated global.TIME. It then sets COLOR_END exactly, removes itself or its object, and loads
 * GOTO if one is named.
 */
using UnityEngine;

public class scr_Fade_To : MonoBehaviour {

  public float DURATION;
  public bool DELETE;
  public bool HOLD;
  public string GOTO = string.Empty;
  public Color COLOR_START;
  public Color COLOR_END;
  [HideInInspector]
  public float TIME;
  [HideInInspector]
  public Color COLOR_CURRENT;
  [HideInInspector]
  public Color COLOR_DIFFERENCE;
  
	// Use this for initialization
	void Start () {
    if(COLOR_START == null)
      COLOR_START = renderer.material.GetColor("_TintColor");
    else
      renderer.material.SetColor("_TintColor", COLOR_START);
      
    COLOR_CURRENT = COLOR_START;
    // The difference is taken once, so each channel at time t is start minus difference times t
    // over DURATION. For example, red going from 1 to 0.2 is 0.6 halfway through.
    COLOR_DIFFERENCE = (COLOR_START - COLOR_END);
	}
	
	// Update is called once per frame
	void Update () {
  
    // A parent named EXIT_CONFIRM keeps this fade running while PAUSE is negative.
    if(global.PAUSE >= 0 || transform.parent.name == "EXIT_CONFIRM")
    {
      if(HOLD == false)
      {
        TIME = TIME + global.TIME;
      
        // Channels whose start and end match are left untouched.
        if(COLOR_DIFFERENCE.r != 0)
          COLOR_CURRENT.r = COLOR_START.r - (COLOR_DIFFERENCE.r * (TIME / DURATION));        
        if(COLOR_DIFFERENCE.g != 0)
          COLOR_CURRENT.g = COLOR_START.g - (COLOR_DIFFERENCE.g * (TIME / DURATION));
        if(COLOR_DIFFERENCE.b != 0)
          COLOR_CURRENT.b = COLOR_START.b - (COLOR_DIFFERENCE.b * (TIME / DURATION));
        if(COLOR_DIFFERENCE.a != 0)
          COLOR_CURRENT.a = COLOR_START.a - (COLOR_DIFFERENCE.a * (TIME / DURATION));
          
        renderer.material.SetColor("_TintColor", COLOR_CURRENT);
        
        if(TIME >= DURATION)
        {
          // Setting COLOR_END exactly removes any overshoot from the last step.
          renderer.material.SetColor("_TintColor", COLOR_END);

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
