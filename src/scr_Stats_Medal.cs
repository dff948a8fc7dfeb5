using UnityEngine;

[System.Serializable]
public class scr_Stats_Medal : MonoBehaviour {
	[HideInInspector]
	public GameObject TEXT;
	[HideInInspector]
	public GameObject MESH;
	public float INDEX;
	
	public scr_Stats_Medal() {
	}
	
	public virtual void Start() {
		TEXT = transform.Find("TEXT").gameObject;
		MESH = transform.Find("MESH").gameObject;
		
		// Shows how many times the medal of this INDEX has been won.
		((TextMesh)TEXT.GetComponent(typeof(TextMesh))).text = global.MEDAL_COUNT[(int)INDEX].ToString();
	}
}
