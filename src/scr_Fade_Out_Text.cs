/*
 * Fades the alpha of the TextMesh colour from its starting value to 0 over DURATION of accumulated
 * global.TIME, while PAUSE is at least 0 and HOLD is false. It then removes itself, or its object
 * if DELETE is set, and loads GOTO if one is named.
 */
using UnityEngine;

public class scr_Fade_Out_Text : MonoBehaviour {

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
    COLOR = ((TextMesh)GetComponent(typeof(TextMesh))).color;
    START_ALPHA = COLOR.a;
	}
	
	// Update is called once per frame
	void Update () {
  
    if(global.PAUSE >= 0)
    {
      if(HOLD == false)
      {
        TIME = TIME + global.TIME;

        // Re-reads the colour on each update so only alpha is overwritten; red, green and blue set
        // elsewhere stay.
        COLOR = ((TextMesh)GetComponent(typeof(TextMesh))).color;
        FADE = (((-1) / DURATION) * TIME + 1) * START_ALPHA;
        COLOR.a = FADE;
        ((TextMesh)GetComponent(typeof(TextMesh))).color = COLOR;
        
        if(TIME >= DURATION)
        {
          COLOR.a = 0;
          ((TextMesh)GetComponent(typeof(TextMesh))).color = COLOR;
          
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
