using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both its Start and Update are empty, so attaching it has no effect.
/// </summary>
public class StopEverythin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
    }
}
