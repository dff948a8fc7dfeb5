/*
 * Shows one entry of the shop carousel. Start finds the child display objects, reads the entry's
 * owned, locked and selected status from the global arrays of its category into STATE, and calls
 * REFRESH_DISPLAY, which sets the labels, text scales and tint colors for that STATE. Every frame
 * Update calls REPOSITION, which sizes, places and fades the entry by its distance from
 * global.SHOP_OFFSET. REPOSITION changes only alpha and never labels, so a new STATE shows only
 * after REFRESH_DISPLAY runs again.
 */
using UnityEngine;

[System.Serializable]
public class scr_Shop_Item : MonoBehaviour
{
	/// <summary>
	/// Index into the category's global arrays (cast to int), and also the carousel slot compared
	/// with global.SHOP_OFFSET; for TYPE "MORE" it picks the label.
	/// </summary>
	public float INDEX;
	/// <summary>
	/// Compared with "CARS", "LIGHTS", "FOG" and "MORE"; any other value reads no arrays, so the
	/// entry becomes UNOWNED with no price text.
	/// </summary>
	public string TYPE;
	public float SIZE;
	public float OFFSET_X;
	public string STATE;
	public float ANIMATION_SPEED = 2;
	public float ANIMATION;
	public float ANIMATION_FRAME_COUNT;
	public float ANIMATION_FRAME;
	public string ANIMATION_SUFFIX;
	// Shop Colors
	public Color COLOR_YELLOW = new Color (0.91f, 0.91f, 0.09f, 1);
	public Color COLOR_RED = new Color (0.56f, 0, 0, 1);
	public Color COLOR_WHITE = new Color (0.9f, 0.9f, 0.9f, 1);
	public Color COLOR_BLACK = new Color (0, 0, 0, 1);
	public Color COLOR_GREEN = new Color (0.18f, 0.7f, 0.14f, 1);
	public Color COLOR_DARK_GREEN = new Color (0.075f, 0.308f, 0.054f, 1);
	public Color COLOR_TRANSPARENT = new Color (0, 0, 0, 0);
	// Desing Elements
	public GameObject SCALER;
	public GameObject SCALER2;
	public GameObject IMAGE;
	public GameObject TEXT;
	public GameObject TEXT2;
	public GameObject BORDER;
	public GameObject X1;
	public GameObject X2;
	public float RANDOM;
	public float LAST_RANDOM;

	/// <summary>
	/// Finds the design elements under SCALER and SCALER2 and takes STATE from the shop arrays of
	/// this TYPE; the shop sets INDEX and TYPE when it makes the item, before this runs.
	/// </summary>
	public virtual void Start ()
	{
		// Find returns null for a missing child and .gameObject then throws, so the object needs a
		// SCALER child holding SCALER2, which holds IMAGE, TEXT, TEXT2, BORDER, X1 and X2.
		SCALER = transform.Find("SCALER").gameObject;
		SCALER2 = SCALER.transform.Find("SCALER2").gameObject;
		IMAGE = SCALER2.transform.Find("IMAGE").gameObject;
		TEXT = SCALER2.transform.Find("TEXT").gameObject;
		TEXT2 = SCALER2.transform.Find("TEXT2").gameObject;
		BORDER = SCALER2.transform.Find("BORDER").gameObject;
		X1 = SCALER2.transform.Find("X1").gameObject;
		X2 = SCALER2.transform.Find("X2").gameObject;
		bool OWNED = false;
		bool LOCKED = false;
		float SELECTED = 0;
		if(TYPE=="CARS")
		{
			// INDEX must lie inside the category's arrays, or the lookup throws.
			OWNED = global.SHOP_CARS_OWNED[(int)INDEX];
			LOCKED = global.SHOP_CARS_LOCKED[(int)INDEX];
			SELECTED = global.SHOP_CARS_SELECTED;
		}
		else if(TYPE=="LIGHTS")
		{
			OWNED = global.SHOP_LIGHTS_OWNED[(int)INDEX];
			LOCKED = global.SHOP_LIGHTS_LOCKED[(int)INDEX];
			SELECTED = global.SHOP_LIGHTS_SELECTED;
		}
		else if(TYPE=="FOG")
		{
			OWNED = global.SHOP_FOG_OWNED[(int)INDEX];
			LOCKED = global.SHOP_FOG_LOCKED[(int)INDEX];
			SELECTED = global.SHOP_FOG_SELECTED;
		}
		// The "more" row has no owned or selected items; REFRESH_DISPLAY picks its labels by INDEX.
		if(TYPE=="MORE")STATE = "MORE";
		else if(OWNED)
		{
			// The float INDEX is compared with the category's selected slot number, so only one
			// owned entry per category shows as SELECTED.
			if(INDEX==SELECTED)STATE = "SELECTED";
			else STATE = "OWNED";
		}
		else if(LOCKED)STATE = "LOCKED";
		else STATE = "UNOWNED";
		REFRESH_DISPLAY();
	}

	public virtual void Update ()
	{
		REPOSITION();
	}

	public virtual void REPOSITION ()
	{
		// With d the distance from the carousel center and d under 3, SIZE = 1 - d/3.4: d 0 gives
		// 1 and d 1 gives about 0.706; at d 3 or more SIZE is 0.5.
		if(Mathf.Abs(INDEX-global.SHOP_OFFSET)<3)
		{
			SIZE = 1-Mathf.Abs(INDEX-global.SHOP_OFFSET)/3.4f;
		}
		else
		{
			SIZE = 0.5f;
		}
		// Spacing grows with SIZE: INDEX 1 with SHOP_OFFSET 0 gives 1*(3.2+2*0.706), about 4.61
		// units, and the centered entry sits at x 0. Only world x changes.
		OFFSET_X = (INDEX-global.SHOP_OFFSET)*(3.2f+SIZE*2);
		SCALER.transform.localScale = new Vector3(SIZE,SIZE,SIZE);
		Vector3 POSITION = transform.position;
		POSITION.x = OFFSET_X;
		transform.position = POSITION;
		// SELECTED and MORE entries keep the text colors set by REFRESH_DISPLAY; the others fade
		// with alpha 1 - d/0.64, so d 0.32 gives 0.5 and d 0.64 or more gives zero or below.
		if(STATE!="SELECTED" && STATE!="MORE")
		{
			float ALPHA = (1-Mathf.Abs(INDEX-global.SHOP_OFFSET)/0.64f);
			Color COLOR_MODE = TEXT.GetComponent<TextMesh>().color;
			COLOR_MODE.a = ALPHA;
			TEXT.GetComponent<TextMesh>().color = COLOR_MODE;
			ALPHA = (1-Mathf.Abs(INDEX-global.SHOP_OFFSET)/0.64f);
			COLOR_MODE = TEXT2.GetComponent<TextMesh>().color;
			COLOR_MODE.a = ALPHA;
			TEXT2.GetComponent<TextMesh>().color = COLOR_MODE;
		}
	}

	public virtual void REFRESH_DISPLAY ()
	{
		// Both labels are cleared first, so any state or MORE index that writes no text leaves
		// them blank.
		TEXT.GetComponent<TextMesh>().text = string.Empty;
		TEXT2.GetComponent<TextMesh>().text = string.Empty;
		if(STATE=="SELECTED")
		{
			X1.renderer.material.SetColor("_TintColor",COLOR_TRANSPARENT);
			X2.renderer.material.SetColor("_TintColor",COLOR_TRANSPARENT);
			TEXT.transform.localScale = new Vector3(0.05f+(0.07f),0.05f+(0.07f),0.05f+(0.07f));
			TEXT.GetComponent<TextMesh>().color = COLOR_GREEN;
			TEXT.GetComponent<TextMesh>().text = "SELECTED";
			TEXT2.GetComponent<TextMesh>().color = COLOR_TRANSPARENT;
			BORDER.renderer.material.SetColor("_TintColor",COLOR_DARK_GREEN);
		}
		else if(STATE=="OWNED")
		{
			X1.renderer.material.SetColor("_TintColor",COLOR_TRANSPARENT);
			X2.renderer.material.SetColor("_TintColor",COLOR_TRANSPARENT);
			TEXT.transform.localScale = new Vector3(0.04f+0.056f,0.04f+0.056f,0.04f+0.056f);
			TEXT.GetComponent<TextMesh>().color = COLOR_WHITE;
			TEXT.GetComponent<TextMesh>().text = "TAP TO SELECT";
			TEXT2.GetComponent<TextMesh>().color = COLOR_TRANSPARENT;
			BORDER.renderer.material.SetColor("_TintColor",COLOR_WHITE);
		}
		else if(STATE=="UNOWNED")
		{
			X1.renderer.material.SetColor("_TintColor",COLOR_YELLOW);
			X2.renderer.material.SetColor("_TintColor",COLOR_YELLOW);
			TEXT.transform.localScale = new Vector3(0.05f+(0.07f),0.05f+(0.07f),0.05f+(0.07f));
			TEXT.GetComponent<TextMesh>().color = COLOR_YELLOW;
			// The label is the category's price at INDEX followed by " COINS"; TEXT2 carries the
			// buy prompt.
			if(TYPE=="CARS")TEXT.GetComponent<TextMesh>().text = global.SHOP_CARS_PRICE[(int)INDEX].ToString()+" COINS";
			else if(TYPE=="LIGHTS")TEXT.GetComponent<TextMesh>().text = global.SHOP_LIGHTS_PRICE[(int)INDEX].ToString()+" COINS";
			else if(TYPE=="FOG")TEXT.GetComponent<TextMesh>().text = global.SHOP_FOG_PRICE[(int)INDEX].ToString()+" COINS";
			TEXT2.transform.localScale = new Vector3(0.04f+0.056f,0.04f+0.056f,0.04f+0.056f);
			TEXT2.GetComponent<TextMesh>().color = COLOR_YELLOW;
			TEXT2.GetComponent<TextMesh>().text = "TAP TO BUY";
			BORDER.renderer.material.SetColor("_TintColor",COLOR_YELLOW);
		}
		else if(STATE=="LOCKED")
		{
			// LOCKED returns with the labels cleared and leaves the X1, X2 and BORDER tints and
			// the text colors as they were.
			return;
		}
		else if(STATE=="MORE")
		{
			X1.renderer.material.SetColor("_TintColor",COLOR_TRANSPARENT);
			X2.renderer.material.SetColor("_TintColor",COLOR_TRANSPARENT);
			TEXT.transform.localScale = new Vector3(0.04f+0.06f,0.04f+0.06f,0.04f+0.06f);
			TEXT.GetComponent<TextMesh>().color = COLOR_YELLOW;
			TEXT2.transform.localScale = new Vector3(0.04f+0.056f,0.04f+0.056f,0.04f+0.056f);
			TEXT2.GetComponent<TextMesh>().color = COLOR_TRANSPARENT;
			// INDEX 0 to 5 each choose a label and any other INDEX leaves TEXT empty; only INDEX 5
			// shows TEXT2 and a dark green border.
			if(INDEX==0)
			{
				TEXT.GetComponent<TextMesh>().text = "REMOVE ADS";
			}
			else if(INDEX==1)
			{
				TEXT.GetComponent<TextMesh>().text = "GET 250 COINS";
			}
			else if(INDEX==2)
			{
				TEXT.GetComponent<TextMesh>().text = "GET 1000 COINS";
			}
			else if(INDEX==3)
			{
				TEXT.GetComponent<TextMesh>().text = "GET 5000 COINS";
			}
			else if(INDEX==4)
			{
				TEXT.GetComponent<TextMesh>().text = "GET 10000 COINS";
			}
			else if(INDEX==5)
			{
				BORDER.renderer.material.SetColor("_TintColor",COLOR_DARK_GREEN);
				TEXT.GetComponent<TextMesh>().color = COLOR_GREEN;
				TEXT2.GetComponent<TextMesh>().color = COLOR_GREEN;
				TEXT.GetComponent<TextMesh>().text = "RESTORE";
				TEXT2.GetComponent<TextMesh>().text = "TRANSACTIONS";
			}
		}
	}


}
