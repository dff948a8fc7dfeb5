using UnityEngine;

/// <summary>
/// Holds per-run state only, with no behaviour of its own, so every field is hidden from the
/// Inspector.
/// </summary>
public class scr_Death : MonoBehaviour {

  [HideInInspector]
  public float DEATH_TIMER;
  [HideInInspector]
  public float DURATION;
  [HideInInspector]
  public float MASK_ALPHA;
  [HideInInspector]
  public Color START_FOG_COLOR;
  [HideInInspector]
  public Color END_FOG_COLOR;
  [HideInInspector]
  public Color TEMP_FOG_COLOR;
  [HideInInspector]
  public float COUNT;
  [HideInInspector]
  public float COUNT2;
  [HideInInspector]
  public float REPLACE_TOP_AT_POSITION;

}
