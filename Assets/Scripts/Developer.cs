using UnityEngine;

public class Developer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        // Shares the F key with SniperScript, so one press can fire both weapons.
        if (Input.GetKeyDown(KeyCode.F))
        {
            GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Shoot();
        }

        if (Input.GetKeyDown(KeyCode.Delete))
        {
            // Delete wipes all saved data, including coins and score.
            PlayerPrefs.DeleteAll();
        }
    }
}
