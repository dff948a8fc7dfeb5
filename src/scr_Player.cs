using System;
using UnityEngine;

/// <summary>
/// Holds per-player state only; no behaviour is defined here.
/// </summary>
[Serializable]
public class scr_Player : MonoBehaviour
{
	//Hide Variables
	[HideInInspector]
	public float COUNT;
	[HideInInspector]
	public GameObject NEW_EFFECT;
	[HideInInspector]
	public int i;
	[HideInInspector]
	public string HEADLIGHT_COLOR;
}
