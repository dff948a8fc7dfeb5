using UnityEngine;

[System.Serializable]
public class scr_Medal_Set : MonoBehaviour {
  /// <summary>
  /// A medal for VALUE: one medal for each 500 points, from 1 to 12. With INCREMENT_COUNT the
  /// medal's count goes up once.
  /// </summary>
  public float VALUE;
  public float INDEX;
  public bool INCREMENT_COUNT;
  public virtual void Start() {
    INDEX = Mathf.Clamp(Mathf.Ceil(VALUE / 500), 1, 12);
    if (INCREMENT_COUNT) global.MEDAL_COUNT[(int)INDEX] += 1;
  }
  public virtual void Main() {
  }
}
