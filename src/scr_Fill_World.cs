/*
 * Builds the starting scene. It creates a props root stored in global.PROPS and five road segments
 * in global.ROAD parented under it. It then rolls for a random prop at each 50-unit slot along the
 * road. Each placed prop gets its type string on its scr_Prop component and is parented under the
 * props root at the slot's z.
 */
using UnityEngine;

public class scr_Fill_World : MonoBehaviour {
  
  [HideInInspector]
  public float RANDOM;
  
  // Use this for initialization
	void Start () {
    global.PROPS = (GameObject) Instantiate((GameObject) Resources.Load("Prefabs/pfb_Props", typeof(GameObject)));
    
    // The loop bound 280 * 5 - 280 below is tied to this count of five and the 280 spacing.
    global.ROAD = new GameObject[5];
    
    for(int i = 0; i < 5; i++)
    {
      // Segments sit at z 0, 280, 560, 840 and 1120.
      global.ROAD[i] = (GameObject) Instantiate((GameObject) Resources.Load("Prefabs/pfb_Road", typeof(GameObject)), new Vector3(0, 0, 280 * i - 0), Quaternion.identity);
      global.ROAD[i].transform.parent = global.PROPS.transform;
    }
    
    // Slots run at z 0, 50 and so on up to 1100, 23 in all. 1100 is the last value below 1120, so
    // no prop is placed along the last segment.
    for(int i = 0; i < 280 * 5 - 280; i += 50)
    {
      if(i % 50 == 0)
      {
    
        // One roll from 0 to 100 per slot picks the prop by band: below 10 overpass, 10 to 20
        // underpass, 20 to 30 building, 30 to 40 factory, 40 to 43 construction, 43 to 50
        // billboard and 50 to 54 pipe. A roll of 54 or above leaves the slot empty, so about 46
        // percent of slots stay bare.
        RANDOM = Random.value * 100;
        
        GameObject PROPERTY = null;
        Vector3 POSITION;
        
        if(RANDOM < 10)
        {
          PROPERTY = (GameObject) Instantiate((GameObject) Resources.Load("Prefabs/pfb_Prop_Overpass", typeof(GameObject)));
          ((scr_Prop) PROPERTY.GetComponent(typeof(scr_Prop))).TYPE = "OVERPASS";
          // Parenting under the props root keeps every prop in the same hierarchy as the roads.
          PROPERTY.transform.parent = global.PROPS.transform;
          // Only z is replaced; the prefab's own x and y stay as instantiated.
          POSITION = PROPERTY.transform.position;
          POSITION.z = i;
          PROPERTY.transform.position = POSITION;
        }
        else if(RANDOM < 20)
        {          
          PROPERTY = (GameObject) Instantiate((GameObject) Resources.Load("Prefabs/pfb_Prop_Underpass", typeof(GameObject)));
          ((scr_Prop) PROPERTY.GetComponent(typeof(scr_Prop))).TYPE = "UNDERPASS";
          PROPERTY.transform.parent = global.PROPS.transform;
          POSITION = PROPERTY.transform.position;
          POSITION.z = i;
          PROPERTY.transform.position = POSITION;
        }
        else if(RANDOM < 30)
        {
          PROPERTY = (GameObject) Instantiate((GameObject) Resources.Load("Prefabs/pfb_Prop_Building", typeof(GameObject)));
          ((scr_Prop) PROPERTY.GetComponent(typeof(scr_Prop))).TYPE = "BUILDING";
          PROPERTY.transform.parent = global.PROPS.transform;
          POSITION = PROPERTY.transform.position;
          POSITION.z = i;
          PROPERTY.transform.position = POSITION;
        }
        else if(RANDOM < 40)
        {
          PROPERTY = (GameObject) Instantiate((GameObject) Resources.Load("Prefabs/pfb_Prop_Factory", typeof(GameObject)));
          ((scr_Prop) PROPERTY.GetComponent(typeof(scr_Prop))).TYPE = "FACTORY";
          PROPERTY.transform.parent = global.PROPS.transform;
          POSITION = PROPERTY.transform.position;
          POSITION.z = i;
          PROPERTY.transform.position = POSITION;
        }
        else if(RANDOM < 43)
        {          
          PROPERTY = (GameObject) Instantiate((GameObject) Resources.Load("Prefabs/pfb_Prop_Construction", typeof(GameObject)));
          ((scr_Prop) PROPERTY.GetComponent(typeof(scr_Prop))).TYPE = "CONSTRUCTION";
          PROPERTY.transform.parent = global.PROPS.transform;
          POSITION = PROPERTY.transform.position;
          POSITION.z = i;
          PROPERTY.transform.position = POSITION;
        }
        else if(RANDOM < 50)
        {
          PROPERTY = (GameObject) Instantiate((GameObject) Resources.Load("Prefabs/pfb_Prop_Billboard", typeof(GameObject)));
          ((scr_Prop) PROPERTY.GetComponent(typeof(scr_Prop))).TYPE = "BILLBOARD";
          PROPERTY.transform.parent = global.PROPS.transform;
          POSITION = PROPERTY.transform.position;
          POSITION.z = i;
          PROPERTY.transform.position = POSITION;
        }
        else if(RANDOM < 54)
        {          
          PROPERTY = (GameObject) Instantiate((GameObject) Resources.Load("Prefabs/pfb_Prop_Pipe", typeof(GameObject)));
          ((scr_Prop) PROPERTY.GetComponent(typeof(scr_Prop))).TYPE = "PIPE";
          PROPERTY.transform.parent = global.PROPS.transform;
          POSITION = PROPERTY.transform.position;
          POSITION.z = i;
          PROPERTY.transform.position = POSITION;
        }
        
      }
    }
	}

}
