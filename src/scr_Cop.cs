/*
 * While PAUSE is 0, moves this object's x toward the player's x on each frame by a share of the
 * remaining gap, so it slows as it closes in.
 */
using UnityEngine;

public class scr_Cop : MonoBehaviour {
        
	// Use this for initialization
	void Start () {
    
	}
	
	// Update is called once per frame
	void Update () {
    
    if(global.PAUSE == 0)
    {
      if(transform.position.x != global.PLAYER.transform.position.x)
      {
        // With SPEED 30 the divisor is 3, so a gap of 6 with both frame factors at 1 moves it 2.
        float NEW_X = transform.position.x + ((global.PLAYER.transform.position.x - transform.position.x) / (SPEED / 10) * global.FRAME_SPEED * global.FPS_RATIO);
        Vector3 LEFT_RIGHT = transform.position;
        LEFT_RIGHT.x = NEW_X;
        transform.position = LEFT_RIGHT;
      }
    }
	
	}

  public float SPEED = 30;

}
