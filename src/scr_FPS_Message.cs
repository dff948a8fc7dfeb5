/*
 * Shows a message with the average frame rate cut to two decimals (8.567 becomes 8.56) and a
 * button. While the pointer is held, the button's mask lights only if the nearest hit is the
 * object named BUTTON. Releasing on BUTTON quits the application. Each check casts the ray from
 * the mouse position through this object's camera twice: once in RAY_CHECK and again in
 * GET_RAY_HITS.
 */
using UnityEngine;

public class scr_FPS_Message : MonoBehaviour {

  [HideInInspector]
  public GameObject BUTTON;
  [HideInInspector]
  public GameObject BUTTON_MASK;
  [HideInInspector]
  public Ray RAY;
  [HideInInspector]
  public RaycastHit[] RAY_HITS;
  [HideInInspector]
  public RaycastHit HIT;
  [HideInInspector]
  public Vector3 HIT_START;
  
	// Use this for initialization
	void Start () {
    ((TextMesh) transform.Find("TEXT").GetComponent(typeof(TextMesh))).text = "Hoverchase requires at least 10 frames per second." + "\n" +
                                                                              " \n" +
                                                                              "Unfortunately, the frame rate of your device is" + "\n" +
                                                                              "currently " + (Mathf.Floor(global.FPS_AVERAGE * 100) / 100) + " frames per second, which is" + "\n" +
                                                                              "too low for this game to run properly," + "\n" +
                                                                              "and the application must close.";

    BUTTON = transform.Find("BUTTON").gameObject;
    BUTTON_MASK = transform.Find("BUTTON_MASK").gameObject;
    
    // The mask starts fully transparent, so the button shows unlit until it is pressed.
    BUTTON_MASK.renderer.material.SetColor("_TintColor", new Color(1, 1, 1, 0));
    
	}
	
	// Update is called once per frame
	void Update () {
  
    if(Input.GetMouseButton(0) && RAY_CHECK())
    {
      HIT = GET_RAY_HITS();
      HIT_START = HIT.point;
      
      // Any other nearest collider clears the highlight, so dragging off the button unlights it.
      if(HIT.collider.name == "BUTTON")
        BUTTON_MASK.renderer.material.SetColor("_TintColor", new Color(1, 1, 1, 1));
      else
        BUTTON_MASK.renderer.material.SetColor("_TintColor", new Color(1, 1, 1, 0));
    }
    
    if(Input.GetMouseButtonUp(0) && RAY_CHECK())
    {
      HIT = GET_RAY_HITS();
      HIT_START = HIT.point;

      // Quitting happens on release, not on press, so a press that slides off the button does
      // nothing.
      if(HIT.collider.name == "BUTTON")
        Application.Quit();
    }
	
	}
  
  public RaycastHit GET_RAY_HITS()
  {
    RAY = camera.ScreenPointToRay(Input.mousePosition);
    RAY_HITS = Physics.RaycastAll(RAY, 1000);
    
    // RaycastAll returns hits in no guaranteed order, so the nearest is taken. Update calls this
    // only after RAY_CHECK, as an empty array cannot be indexed.
    RaycastHit NEAREST = RAY_HITS[0];
    foreach (RaycastHit RAY_HIT in RAY_HITS) if (RAY_HIT.distance < NEAREST.distance) NEAREST = RAY_HIT;
    return NEAREST;
  }
  
  public bool RAY_CHECK()
  {
    RAY = camera.ScreenPointToRay(Input.mousePosition);
    RAY_HITS = Physics.RaycastAll(RAY, 1000);
    // Casts up to 1000 units. False means nothing was hit, and GET_RAY_HITS must then not be
    // called.
    return RAY_HITS.Length > 0;
  }
}
