/*
 * After waiting WAIT, counts a number down from START on this object's text and its first child's
 * text, then shows global.MONEY there and removes only this component, so the text stays.
 */
using UnityEngine;

[System.Serializable]
public class scr_Money_Animation : MonoBehaviour {
  public float START;
  public float END;
  public float DURATION;
  public float WAIT;
  [HideInInspector]
  public float WAIT_COUNT;
  [HideInInspector]
  public float STEP_COUNT;
  [HideInInspector]
  public float STEP;
  [HideInInspector]
  public float TEMP_VALUE;
  public virtual void Start() {
    // Fixed per-frame step computed once; START 1000, END 0, DURATION 50, FPS_RATIO 1 gives 20.
    // Rounding can miss END.
    STEP = Mathf.Round((START - END) / DURATION * global.FPS_RATIO);
    TEMP_VALUE = START;
  }
  public virtual void Update() {
    if (WAIT_COUNT < WAIT) {
      WAIT_COUNT += global.TIME;
    } else if (STEP_COUNT < DURATION) {
      TEMP_VALUE -= STEP;
      ((TextMesh) GetComponent(typeof(TextMesh))).text = TEMP_VALUE.ToString();
      ((TextMesh) this.transform.GetChild(0).GetComponent(typeof(TextMesh))).text = TEMP_VALUE.ToString();
      STEP_COUNT += global.FPS_RATIO;
    } else {
      ((TextMesh) GetComponent(typeof(TextMesh))).text = global.MONEY.ToString();
      ((TextMesh) this.transform.GetChild(0).GetComponent(typeof(TextMesh))).text = global.MONEY.ToString();
      Destroy(this);
    }
  }
  public virtual void Main() {
  }
}
