using UnityEngine;

public class CheckCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
				}
	
	// Update is called once per frame
	void Update () {
		// Logs saved progress every frame. Keys not yet saved read as 0.
		Debug.Log("Wave Number : " +  PlayerPrefs.GetInt("WavePoints")); 
		Debug.Log("Current Score : " + PlayerPrefs.GetInt("CurrentScore"));
		Debug.Log("Unlocked : " + PlayerPrefs.GetInt("UnlockedLevelIndex"));

	
	}
}
