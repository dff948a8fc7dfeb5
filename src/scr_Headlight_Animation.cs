/*
 * Animates the four shared headlight renderers held in global. Start picks the mode once from
 * SHOP_LIGHTS_SELECTED: 7 is strobe, 8 siren, 9 party, and anything else is none, which leaves the
 * lights untouched. On each update while PAUSE is at least 0, FRAME counts up by one. At set
 * counts the mode recolours the lights and resets FRAME to 0. FRAME counts Update calls, not
 * scaled time, so the speed of each cycle follows the frame rate.
 */
using UnityEngine;

public class scr_Headlight_Animation : MonoBehaviour {
  
  [HideInInspector]
  public string TYPE;                 // Animation type (strobe, siren, party)
  /// <summary>
  /// Reset to 0 at the end of each mode's cycle, so it stays between 0 and that cycle's length.
  /// </summary>
  [HideInInspector]
  public float FRAME;                 // In-game frame
  /// <summary>
  /// Holds the latest party roll; the same field is reused for the left pair and then the right
  /// pair.
  /// </summary>
  [HideInInspector]
  public float RANDOM;
  
	// Use this for initialization
	void Start () {
    FRAME = 0;
    
    // Read only here, so the mode stays fixed for this component's lifetime.
    if(global.SHOP_LIGHTS_SELECTED == 7)
      TYPE = "STROBE";
    else if(global.SHOP_LIGHTS_SELECTED == 8)
      TYPE = "SIREN";
    else if(global.SHOP_LIGHTS_SELECTED == 9)
      TYPE = "PARTY";
    else
      TYPE = "NONE";
	}
	
	// Update is called once per frame
	void Update () {

    // A negative PAUSE freezes the lights in whatever state they were last set.
    if(global.PAUSE >= 0)
    {
      if(TYPE == "STROBE")
      {
        FRAME = FRAME + 1;
        
        // Four-update cycle: the lights turn on at count 2 and off at count 4, so each state lasts
        // two updates.
        if(FRAME == 2)
        {
          // Grey at alpha 0.5 lights all four glow and ground parts at once.
          global.HEADLIGHTS_GLOW_LEFT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
          global.HEADLIGHTS_GLOW_RIGHT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
          global.HEADLIGHTS_GROUND_LEFT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
          global.HEADLIGHTS_GROUND_RIGHT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }
        else if(FRAME == 4)
        {
          // Alpha 0 hides all four parts while keeping the grey tint.
          global.HEADLIGHTS_GLOW_LEFT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
          global.HEADLIGHTS_GLOW_RIGHT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
          global.HEADLIGHTS_GROUND_LEFT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
          global.HEADLIGHTS_GROUND_RIGHT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
          
          // Restarting here keeps FRAME from passing 4.
          FRAME = 0;
        }
      }
      else if(TYPE == "SIREN")
      {
        FRAME = FRAME + 1;
        
        // Ten-update cycle. At count 5 the left pair turns red and the right goes dark. At count
        // 10 the left goes dark and the right turns blue. Each side therefore shows for five
        // updates in turn.
        if(FRAME == 5)
        {
          global.HEADLIGHTS_GLOW_LEFT.renderer.material.SetColor("_TintColor", new Color(1, 0, 0, 0.5f));
          global.HEADLIGHTS_GROUND_LEFT.renderer.material.SetColor("_TintColor", new Color(1, 0, 0, 0.5f));
          global.HEADLIGHTS_GLOW_RIGHT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
          global.HEADLIGHTS_GROUND_RIGHT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
        }
        else if(FRAME == 10)
        {
          global.HEADLIGHTS_GLOW_LEFT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
          global.HEADLIGHTS_GROUND_LEFT.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
          // Blue on the right, with the left dark, completes the alternation.
          global.HEADLIGHTS_GLOW_RIGHT.renderer.material.SetColor("_TintColor", new Color(0, 0, 1, 0.5f));
          global.HEADLIGHTS_GROUND_RIGHT.renderer.material.SetColor("_TintColor", new Color(0, 0, 1, 0.5f));
          
          // Restarting here keeps FRAME from passing 10.
          FRAME = 0;
        }
      }
      else if(TYPE == "PARTY")
      {
        FRAME = FRAME + 1;
        
        // Every third update, each side gets a fresh colour.
        if(FRAME == 3)
        {
          // Rolls for the left pair; the values 1 to 7 each select one of the seven colour
          // materials below.
          RANDOM = Mathf.Ceil(Random.value * 7);
          
          if(RANDOM == 1)
          {
            // Replaces the whole material rather than setting the tint. Glow and ground load the
            // same colour from Resources so the pair matches.
            global.HEADLIGHTS_GLOW_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Blue");
            global.HEADLIGHTS_GROUND_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Blue");
          }
          else if(RANDOM == 2)
          {
            global.HEADLIGHTS_GLOW_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Green");
            global.HEADLIGHTS_GROUND_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Green");
          }
          else if(RANDOM == 3)
          {
            global.HEADLIGHTS_GLOW_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Orange");
            global.HEADLIGHTS_GROUND_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Orange");
          }
          else if(RANDOM == 4)
          {
            global.HEADLIGHTS_GLOW_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Purple");
            global.HEADLIGHTS_GROUND_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Purple");
          }
          else if(RANDOM == 5)
          {
            global.HEADLIGHTS_GLOW_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Red");
            global.HEADLIGHTS_GROUND_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Red");
          }
          else if(RANDOM == 6)
          {
            global.HEADLIGHTS_GLOW_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_White");
            global.HEADLIGHTS_GROUND_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_White");
          }
          else if(RANDOM == 7)
          {
            global.HEADLIGHTS_GLOW_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Yellow");
            global.HEADLIGHTS_GROUND_LEFT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Yellow");
          }
            
          // A separate roll, so the right pair's colour is independent of the left's and may match
          // it.
          RANDOM = Mathf.Ceil(Random.value * 7);
        
          if(RANDOM == 1)
          {
            global.HEADLIGHTS_GLOW_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Blue");
            global.HEADLIGHTS_GROUND_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Blue");
          }
          else if(RANDOM == 2)
          {
            global.HEADLIGHTS_GLOW_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Green");
            global.HEADLIGHTS_GROUND_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Green");
          }
          else if(RANDOM == 3)
          {
            global.HEADLIGHTS_GLOW_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Orange");
            global.HEADLIGHTS_GROUND_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Orange");
          }
          else if(RANDOM == 4)
          {
            global.HEADLIGHTS_GLOW_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Purple");
            global.HEADLIGHTS_GROUND_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Purple");
          }
          else if(RANDOM == 5)
          {
            global.HEADLIGHTS_GLOW_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Red");
            global.HEADLIGHTS_GROUND_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Red");
          }
          else if(RANDOM == 6)
          {
            global.HEADLIGHTS_GLOW_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_White");
            global.HEADLIGHTS_GROUND_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_White");
          }
          else if(RANDOM == 7)
          {
            global.HEADLIGHTS_GLOW_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Glow_Yellow");
            global.HEADLIGHTS_GROUND_RIGHT.renderer.material = (Material) Resources.Load("Materials/Headlights/mat_Headlights_Ground_Yellow");
          }
          
          // Ends the three-update cycle.
          FRAME = 0;
        }
      }
    }
	}
}
