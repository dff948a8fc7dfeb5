/*
 * Fades the tint of this object's first two children in and out once while global.PAUSE is not
 * negative, then destroys its own game object.
 */
using UnityEngine;

[System.Serializable]
public class scr_Health_Timer : MonoBehaviour {
  [HideInInspector]
  public Color HEALTH_COLOR = new Color(0, 1, 0.047f, 0);
  [HideInInspector]
  public float COUNT;
  public float GLOW_DURATION = 50;
  public virtual void Update() {
    if (global.PAUSE >= 0) {
      COUNT += global.FPS_RATIO;
      if (COUNT < GLOW_DURATION) {
        // Alpha rises to 0.5 at mid-glow, then falls back; with GLOW_DURATION 50, COUNT 10 gives
        // 0.2.
        HEALTH_COLOR.a = 0.5f - System.Math.Abs(COUNT / GLOW_DURATION - 0.5f);
        this.transform.GetChild(0).renderer.material.SetColor("_TintColor", HEALTH_COLOR);
        this.transform.GetChild(1).renderer.material.SetColor("_TintColor", HEALTH_COLOR);
      } else {
        Destroy(this.gameObject);
      }
    }
  }
  public virtual void Main() {
  }
}
