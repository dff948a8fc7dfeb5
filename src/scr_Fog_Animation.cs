/*
 * Runs when fog choice 9 is selected, PAUSE is not -1, 4 or 5, and no object named RED_MASK
 * exists. Every 3 FPS-scaled frames it switches the fog to one of five colours at random, writing
 * it to global.CURRENT_FOG_COLOR and RenderSettings.
 */
using UnityEngine;

public class scr_Fog_Animation : MonoBehaviour {  
  public float ANIMATION_FRAME;
  public float RANDOM;
  public float LAST_RANDOM;
  
	// Update is called once per frame
	void Update () {
    
    if(global.SHOP_FOG_SELECTED == 9 &&
       global.PAUSE != -1 && global.PAUSE != 4 && global.PAUSE != 5
       && GameObject.Find("RED_MASK") == null)
    {
      ANIMATION_FRAME = ANIMATION_FRAME + global.FPS_RATIO;
      
      if(ANIMATION_FRAME >= 3)
      {
        // Re-rolls until the pick differs from the last one, so a colour never shows twice in a
        // row.
        while(RANDOM == LAST_RANDOM)
          RANDOM = Mathf.Ceil(Random.value * 5);
         
        LAST_RANDOM = RANDOM;
        
        if(RANDOM == 1) global.CURRENT_FOG_COLOR = global.FOG_COLOR_YELLOW;
        if(RANDOM == 2) global.CURRENT_FOG_COLOR = global.FOG_COLOR_RED;        
        if(RANDOM == 3) global.CURRENT_FOG_COLOR = global.FOG_COLOR_BLUE;
        if(RANDOM == 4) global.CURRENT_FOG_COLOR = global.FOG_COLOR_GREEN;
        if(RANDOM == 5) global.CURRENT_FOG_COLOR = global.FOG_COLOR_PURPLE;
        
        RenderSettings.fogColor = global.CURRENT_FOG_COLOR;
        
        // The fog mask is tinted too, but only in PAUSE 1 or 2 and only if it exists.
        if(global.PAUSE == 1 || global.PAUSE == 2)
          if(GameObject.Find("FOG_MASK") != null)
            global.FOG_MASK.transform.GetChild(0).transform.renderer.material.SetColor("_TintColor", global.CURRENT_FOG_COLOR);
        
        ANIMATION_FRAME = 0;
      }
    }
	
	}
}
