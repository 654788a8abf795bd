/*
 * Records an enemy's spawn position on Awake and, on Reset, moves it back, restarts its movement
 * through the iMove component, re-enables its colliders and clears its Hit_Body hit count.
 */
using UnityEngine;

public class WaveReset : MonoBehaviour {

    Vector3 position;

    void Awake()
    {
        position = transform.position;
    }

    public void Reset()
    {
        transform.position = position;

        GetComponent("iMove").SendMessage("StartMove");
        // Only these three named troop variants have their child sphere collider re-enabled; other
        // objects keep theirs as it is.
        if(gameObject.name== "Marine_Troop_rifle")
        {            
            gameObject.transform.GetComponentInChildren<SphereCollider>().enabled = true;
        }
       else if(gameObject.name== "Marine_Troop_gun")
        {            
            gameObject.transform.GetComponentInChildren<SphereCollider>().enabled = true;
        }
        else if(gameObject.name== "Marine_Troop_sniper")
        {            
            gameObject.transform.GetComponentInChildren<SphereCollider>().enabled = true;
        }
        GetComponent<BoxCollider>().enabled = true;     
        
        GetComponent<Hit_Body>().gotHits = 0;
    }
}
