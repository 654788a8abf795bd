/*
 * Shows a full-screen splash at start-up, then loads GameStatus.CurrentScene after one second.
 * DontDestroyOnLoad keeps this object, and its Play Games event handlers, alive across scene
 * loads. A button sets the static show_leaderboard flag, and Update acts on it only once the
 * player is signed in. If the saved Score is higher than the stored leader_score, the score is
 * submitted and the board opens from whichever submit callback arrives; otherwise the board opens
 * at once. A failed sign-in clears both flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gamecenter : MonoBehaviour 
{
	public static bool show_leaderboard; 
	public static bool show_achievement;
	public Texture2D splash;
	bool show_splash;
	// Use this for initialization
	void Start () 
	{
		show_splash = true;
		Prime31.GPGManager.authenticationSucceededEvent 		+= authenticationSucceededEvent;
		Prime31.GPGManager.authenticationFailedEvent 			+= authenticationFailedEvent;
		Prime31.GPGManager.submitScoreFailedEvent 				+= submitScoreFailedEvent;
		Prime31.GPGManager.submitScoreSucceededEvent 			+= submitScoreSucceededEvent;

		Prime31.PlayGameServices.authenticate ();

		// Starting at 0 means any positive Score counts as higher on the first check.
		if (!PlayerPrefs.HasKey("leader_score"))
		{
			PlayerPrefs.SetInt("leader_score", 0);
		}

		show_leaderboard = false;
		show_achievement = false;

		DontDestroyOnLoad (gameObject);
		Invoke ("shownext", 1f);
	}

	void shownext()
	{
		Invoke ("stopsplash", 0.0f);
		Application.LoadLevel (GameStatus.CurrentScene);
	}

	void stopsplash()
	{
		show_splash = false;
	}

	void OnGUI()
	{
		if(show_splash)
		{	
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), splash);
		}
	}

	void Update()
	{
		// This is done by call in button click
		if (show_leaderboard && Prime31.PlayGameServices.isSignedIn()) 
		{
			// A higher local score is submitted first and the leaderboard opens from the success or
			// failure callback; otherwise the leaderboard opens directly.
			if(PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("leader_score"))
			{
				Prime31.PlayGameServices.submitScore ("YOUR_LEADERBOARD_ID", PlayerPrefs.GetInt("Score"), string.Empty);
			}
			else
			{
				Prime31.PlayGameServices.showLeaderboards ();
			}
			// Cleared after one attempt so the score is not resubmitted every frame; while the
			// player is not signed in the flag stays set and waits.
			show_leaderboard = false;
		}
	}

	void authenticationSucceededEvent( string param )
	{
		Debug.Log( "authenticationSucceededEvent: " + param );
	}


	void authenticationFailedEvent( string error )
	{
		Debug.Log( "authenticationFailedEvent: " + error );
		show_achievement = false;
		show_leaderboard = false;
	}

	void submitScoreFailedEvent( string leaderboardId, string error )
	{
		Debug.Log( "score submission failed " );
		Prime31.PlayGameServices.showLeaderboards ();		//show leaderboard
	}


	void submitScoreSucceededEvent( string leaderboardId, Dictionary<string,object> scoreReport )
	{
		Debug.Log( "score submission successful " );
		// Records the submitted score so that later submissions happen only for a higher one.
		PlayerPrefs.SetInt ("leader_score" , PlayerPrefs.GetInt("Score"));
		Prime31.PlayGameServices.showLeaderboards ();		//show leaderboard
	}

}
