/*
 * Fills one row on the stats screen with its rank and the top score at that rank, and places it by
 * rank. The stats screen sets INDEX before Start runs.
 */
using UnityEngine;

[System.Serializable]
public class scr_Stats_Score : MonoBehaviour {
	[HideInInspector]
	public GameObject NUM;
	[HideInInspector]
	public GameObject SCORE;
	public float INDEX;
	
	public scr_Stats_Score() {
	}
	
	public virtual void Start() {
		NUM = transform.Find("NUM").gameObject;
		SCORE = transform.Find("SCORE").gameObject;
		
		if (global.OPTIONS_GRAPHICS == true) {
			((TextMesh)NUM.GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)NUM.GetComponent(typeof(TextMesh))).fontSize = 64;
			((TextMesh)SCORE.GetComponent(typeof(TextMesh))).characterSize = 1;
			((TextMesh)SCORE.GetComponent(typeof(TextMesh))).fontSize = 64;
		} else {
			((TextMesh)NUM.GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)NUM.GetComponent(typeof(TextMesh))).fontSize = 32;
			((TextMesh)SCORE.GetComponent(typeof(TextMesh))).characterSize = 2;
			((TextMesh)SCORE.GetComponent(typeof(TextMesh))).fontSize = 32;
		}
		
		((TextMesh)NUM.GetComponent(typeof(TextMesh))).text = INDEX.ToString();
		// A stored score of 0 counts as empty and shows as "---".
		if (global.TOP_SCORES[(int)INDEX] == 0) ((TextMesh)SCORE.GetComponent(typeof(TextMesh))).text = "---";
		else ((TextMesh)SCORE.GetComponent(typeof(TextMesh))).text = global.TOP_SCORES[(int)INDEX].ToString();
	
		// Rows stack downward: INDEX 1 sits at y 3 and INDEX 5 at y -1.
		float POS = 4 - INDEX;
		Vector3 POSITION = transform.position;
		POSITION.y = POS;
		transform.position = POSITION;
	}
}
