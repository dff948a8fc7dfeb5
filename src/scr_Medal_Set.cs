using UnityEngine;

[System.Serializable]
public class scr_Medal_Set : MonoBehaviour {
  /// <summary>
  /// Plain data holder: value, index and a count flag for a medal.
  /// </summary>
  public float VALUE;
  public float INDEX;
  public bool INCREMENT_COUNT;
  public virtual void Main() {
  }
}
