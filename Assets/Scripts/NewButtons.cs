using UnityEngine;

public class NewButtons : MonoBehaviour {
	/// <summary>
	/// Static, so it is reset in Start whenever a scene containing this component loads.
	/// </summary>
	public static bool nextWavePressed = false;
	public GameObject waveCompletePanel;

	// Use this for initialization
	void Start () 
	{
		nextWavePressed = false;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void NextWave()
	{
		PlayerPrefs.SetInt("EnemiesKilled",0);
		nextWavePressed = true;
		Time.timeScale = 1;
		waveCompletePanel.SetActive(false);
	}

	public void Menu()
	{
		Time.timeScale = 1;
		// Loads by build index 1, not by scene name.
		Application.LoadLevel(1);
	}
}
