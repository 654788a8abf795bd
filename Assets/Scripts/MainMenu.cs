/*
 * Logs two saved values every frame; pressing Delete wipes all PlayerPrefs, resetting every saved
 * value.
 */
using UnityEngine;
public class MainMenu : MonoBehaviour
{
    bool shown;
	void Start ()
	{
	
	}
    void Update ()
    {
        Debug.Log("COins :" + PlayerPrefs.GetInt("CurrentScore"));
        Debug.Log("Score : " + PlayerPrefs.GetInt("Score"));
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.DeleteAll();
            Debug.Log("Database cleaned");
        }


    }
}
