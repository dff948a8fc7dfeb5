/*
 * Destroys its own game object TIME seconds after Start runs.
 */
using UnityEngine;

public class scr_Destroy : MonoBehaviour {

  public float TIME;
	
	void Start () {
    Destroy(gameObject, TIME);
	}

}
