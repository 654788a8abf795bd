/*
 * Handles every named UI button and drives the loading screen. Click starts SwitchScreen, which
 * shows the button's pressed sprite and plays a click sound. It then disables the button for one
 * second and runs the action for that name, such as switching GameStatus panels, loading scenes,
 * spending coins to unlock a map, or calling the Play Games, Facebook or Twitter plugins. While
 * LoadingPanel is active, Update starts one async load of GameStatus.CurrentScene with activation
 * held back. It fills a progress image with a randomised fake percentage, and EndLoading lets the
 * scene activate once that figure reaches 100. Holding the fire button makes the machine gun fire
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DynamicButtonClick : MonoBehaviour 
{
	/// <summary>
	/// Set by BeginLoading; EndLoading later flips its allowSceneActivation to switch to the loaded
	/// scene.
	/// </summary>
	private AsyncOperation async;
	/// <summary>
	/// Keeps BeginLoading to a single start per instance; nothing here resets it.
	/// </summary>
	bool loadStarted = false;
	float time;
	/// <summary>
	/// Fake loading progress from 0 to 100, shown as the fill of LoadingImage.
	/// </summary>
	private float percentage;

	/// <summary>
	/// True between OnPointerDown and OnPointerUp; read each frame by Update.
	/// </summary>
	private bool isFireHeld = false;

	/// <summary>
	/// Its banner is hidden while loading, when the unlocked second map is pressed, and on restart.
	/// </summary>
	public SimpleGoogleAdmobScript adManager;

	/// <summary>
	/// Shoot checks these in this order and fires only the first one that is active.
	/// </summary>
	public GameObject snp,mGun,rLauncher;

	void Awake () 
	{
		
	}

	void Update () 
	{
		if (GameStatus.GetCanvasPanel ("LoadingPanel").activeSelf) 
		{
			// Called every frame while the loading panel is visible, not just once.
			adManager.HideBanner ();
			if (!loadStarted) 
			{
				StartCoroutine (BeginLoading (GameStatus.CurrentScene));
				loadStarted = true;
			}

			if (loadStarted)
			{
				if (percentage < 100) 
				{
					// Adds 5 to 30 percent per second, drawn afresh each frame; at 60 fps each
					// frame adds about 0.08 to 0.5, so a full bar takes between roughly 3.3 and 20
					// seconds, about 5.7 on average.
					percentage += Random.Range (5.0f, 30.0f) * Time.deltaTime;
					// fillAmount takes 0 to 1, so the percentage is divided by 100.
					GameStatus.GetCanvasPanel ("LoadingPanel").transform.FindChild ("LoadingImage").GetComponent <Image>().fillAmount = percentage / 100;
				} 
				else
				{
					// The last step can overshoot 100; this pins it on the following frame.
					percentage = 100;
				}
				// A new EndLoading starts every frame the panel is shown, so many overlap; the
				// first to finish its 0.4 second wait after the bar is full activates the scene.
				StartCoroutine (EndLoading ());
			}
		}

		// Only the gun named "MGN" fires continuously while held; other guns fire through direct
		// Shoot calls.
		if (isFireHeld) 
		{
			if (GameStatus.CurrentGun == "MGN") 
			{
				Shoot ();
			}
		}
	}

	/// <summary>
	/// control must also be the name of a scene object with Image and Button components, because
	/// SwitchScreen looks it up with GameObject.Find.
	/// </summary>
	public void Click (string control)
	{
		StartCoroutine ("SwitchScreen", control);
	}

	IEnumerator SwitchScreen (string control)
	{
		Sprite offButton = null;
		Sprite onButton = null;

		if (control == "pause") 
		{
			offButton = Resources.Load <Sprite> ("Graphics/pause");
			onButton  = Resources.Load<Sprite> ("Graphics/pause");
		}

		else if (control == "setting") 
		{
			offButton = Resources.Load <Sprite> ("Graphics/setting");
			onButton  = Resources.Load<Sprite> ("Graphics/setting_f");
		}

		else if (control == "purchase") 
		{
			offButton = Resources.Load <Sprite> ("Graphics/coins");
			onButton  = Resources.Load<Sprite> ("Graphics/coins");
		}

		else if (control == "map1") 
		{
			offButton = Resources.Load <Sprite> ("Graphics/map1");
			onButton  = Resources.Load<Sprite> ("Graphics/map1_f");
		}

		else if (control == "map2") 
		{
			// The second map counts as locked while the saved int is 0.
			if (PlayerPrefs.GetInt ("InfinityModeUnlocked") == 0) 
			{
				offButton = Resources.Load <Sprite> ("Graphics/map2lock");
				onButton  = Resources.Load<Sprite> ("Graphics/map2lock_f");
			} 
			else 
			{
				adManager.HideBanner ();

				offButton = Resources.Load <Sprite> ("Graphics/map2unlock");
				onButton  = Resources.Load<Sprite> ("Graphics/map2unlock_f");
			}
		}

		else if (control == "weapon1") 
		{
			offButton = Resources.Load <Sprite> ("Graphics/weapon1");
			onButton  = Resources.Load<Sprite> ("Graphics/weapon1_f");
		} 

		else if (control == "weapon2") 
		{
			// This button tests only whether the key exists, not its value, and uses a different
			// key from the map check.
			if (PlayerPrefs.HasKey ("InfinityUnlocked")) 
			{
				offButton = Resources.Load <Sprite> ("Graphics/weapon2unlock");
				onButton  = Resources.Load<Sprite> ("Graphics/weapon2unlock_f");
			} 
			else 
			{
				offButton = Resources.Load <Sprite> ("Graphics/weapon2");
				onButton  = Resources.Load<Sprite> ("Graphics/weapon2_f");
			}
		}

		else if (control == "leaderboard") 
		{
			offButton = Resources.Load <Sprite> ("Graphics/leaderboard");
			onButton  = Resources.Load<Sprite> ("Graphics/leaderboard_f");
		} 
		else if (control == "achievement") 
		{
			offButton = Resources.Load <Sprite> ("Graphics/achievement");
			onButton  = Resources.Load<Sprite> ("Graphics/achievement_f");
		} 
		else if (control == "facebook")
		{
			offButton = Resources.Load <Sprite> ("Graphics/facebook");
			onButton  = Resources.Load<Sprite> ("Graphics/facebook_f");
		} 
		else if (control == "twitter")
		{
			offButton = Resources.Load <Sprite> ("Graphics/twitter");
			onButton  = Resources.Load<Sprite> ("Graphics/twitter_f");
		} 
		else 
		{
			// Default pair for every other name, such as play, menu, back or restart.
			offButton = Resources.Load <Sprite> ("Graphics/bttn");
			onButton  = Resources.Load<Sprite> ("Graphics/bttn_f");
		}

		GameObject.Find (control).GetComponent <Image> ().sprite = onButton;
		// Names not in any of these checks, such as back and menuFromPause, play no sound.
		if(control=="leaderboard" || control=="achievement" || control=="facebook" || control=="twitter")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="play")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="purchase"|control=="cancel")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="setting")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="rate us")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="more")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="exit")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="yes")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="no")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="pause")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="resume")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="restart")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="menu")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="map1")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="map2")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="weapon1")
		{
			AudioList.PlayAudio("Audio1");
		}
		if(control=="weapon2")
		{
			AudioList.PlayAudio("Audio1");
		}
		// Time is unpaused before waiting because WaitForSeconds runs on scaled time; with
		// timeScale at 0 the waits below would never end and the action would never run.
		GameStatus.Resume ();
		GameObject.Find (control).GetComponent <Button> ().interactable = false;
		Time.timeScale = 1.0f;
		// The pressed sprite stays for 0.5 s and the button stays disabled for another 0.5 s, so
		// every action runs one second after the press.
		yield return new WaitForSeconds (0.5f);
		GameObject.Find (control).GetComponent <Image> ().sprite = offButton;
		yield return new WaitForSeconds (0.5f);
		GameObject.Find (control).GetComponent <Button> ().interactable = true;

		// Leaves the second weapon button disabled unless the InfinityUnlocked key exists.
		if (control == "weapon2") 
		{
			if (PlayerPrefs.HasKey ("InfinityUnlocked")) 
			{
				GameObject.Find (control).GetComponent <Button> ().interactable = true;
			}
			else
			{
				GameObject.Find (control).GetComponent <Button> ().interactable = false;
			}
		}

		if (control == "play") 
		{
			// SetCanvasScreen returns the shown panel; its coin display is refreshed and the map2
			// sprite is set to match the saved unlock state.
			GameStatus.SetCanvasScreen ("SelectMapPanel").GetComponent <CoinScore> ().Reload ();

			GameObject map2 = GameStatus.GetChild ("SelectMapPanel", "map2");
			if (PlayerPrefs.GetInt ("InfinityModeUnlocked") == 1) 
			{
				map2.GetComponent <Image> ().sprite = Resources.Load <Sprite> ("Graphics/map2unlock");
			} 
			else 
			{
				map2.GetComponent <Image> ().sprite = Resources.Load <Sprite> ("Graphics/map2lock");	
			}
		}

		if (control == "setting") 
		{
			GameStatus.SetCanvasScreen ("SettingPanel");	
		}

		if (control == "rate us") 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ixrivan.SniperShooter&hl=en");
		}

		if (control == "more")
		{
			Application.OpenURL ("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
		}

		if (control == "exit") 
		{
			GameStatus.SetCanvasScreen ("ExitPanel");	
		}

		if (control == "yes") 
		{
			Application.Quit ();	
		}

		if (control == "no") 
		{
			GameStatus.SetCanvasScreen ("MainMenuPanel");	
		}

		if (control == "map1") 
		{
			GameStatus.SetCanvasScreen ("SelectWavePanel");	
		}
	
		if (control == "map2")
		{
			if (PlayerPrefs.GetInt ("InfinityModeUnlocked") == 1) 
			{
				// CurrentScene is set before the loading panel appears so that Update's
				// BeginLoading loads this scene.
				GameStatus.CurrentScene = "S3_InfinityMode";
				GameStatus.SetCanvasScreen ("LoadingPanel");
			}
			else
			{
				GameStatus.SetCanvasScreen ("PurchaseMapPanel").GetComponent <CoinScore> ().Reload ();	
			}
		}

		if (control == "weapon1") 
		{
			// Loads whatever GameStatus.CurrentScene already holds.
			GameStatus.SetCanvasScreen ("LoadingPanel");	
		}

		if (control == "pause") 
		{
			// Pauses again after the Resume call above, then deactivates the player.
			GameStatus.Pause ();
			GameStatus.SetCanvasScreen ("PausedPanel");
			GameObject.FindWithTag ("Player").GetComponent <GunHanddle> ().PlayerActive (false);
		}
	
		if (control == "resume") 
		{

			GameObject.FindWithTag ("Player").GetComponent <GunHanddle> ().PlayerActive (true);
			GameStatus.GamePlay ();
			GameStatus.Resume ();
			GameStatus.SetCanvasScreen ("HudPanel");
			GameStatus.CurrentScreen = "GamePlay";
			GameStatus.GetChild ("Canvas", "Dot").SetActive (true);
		}

		// Unlike menuFromPause, this also sets CurrentScreen before the menu scene loads.
		if (control == "menu") {
			DataList.UpdateCoin();
			GameStatus.Menu ();
			GameStatus.CurrentScreen = "MainMenuPanel";
			Application.LoadLevel ("S1_MainMenu");
		}

		if (control == "menuFromPause") {
			DataList.UpdateCoin();
			GameStatus.Menu ();
			Application.LoadLevel ("S1_MainMenu");
		}


		if (control == "restart") 
		{
			DataList.UpdateCoin();
			adManager.HideBanner ();
			// Chooses the scene name from the current mode, then reloads the level that is running
			// now.
			GameStatus.CurrentScene = GameStatus.InfinityMode ? "S3_InfinityMode" : "S2_WaveMode";
			Application.LoadLevel (Application.loadedLevel);
		}

		if (control == "cancel") 
		{
			// Puts back the default message, which a failed purchase replaces.
			GameStatus.GetCanvasPanel ("PurchaseMapPanel").transform.FindChild ("Text").GetComponent <Text> ().text = "CLEAR WAVE MODE OR PURCHASE TO UNLOCK";
			GameStatus.SetCanvasScreen ("SelectMapPanel");	
		}

		// Unlocking costs 500 coins: with 650 the balance becomes 150 and the unlock is saved;
		// with 499 only the message changes.
		if (control == "purchase") 
		{
			int coins = PlayerPrefs.GetInt ("Coin");
			if (coins >= 500) 
			{
				PlayerPrefs.SetInt ("Coin", coins - 500);
				PlayerPrefs.SetInt ("InfinityModeUnlocked", 1);
				PlayerPrefs.Save ();

				GameObject map2 = GameStatus.SetCanvasScreen ("SelectMapPanel").transform.FindChild ("map2").gameObject;
				if (PlayerPrefs.GetInt ("InfinityModeUnlocked") == 1) 
				{
					map2.GetComponent <Image> ().sprite = Resources.Load <Sprite> ("Graphics/map2unlock");
					map2.GetComponent <Button> ().interactable = true;
					GameStatus.CurrentScene = "InfinityMode";
				} 

				// The map2 button's parent must carry CoinScore so that the new balance is shown.
				map2.transform.parent.GetComponent <CoinScore> ().Reload ();
			} 	
			else 
			{
				GameStatus.GetChild ("PurchaseMapPanel", "Text").GetComponent <Text>().text = "NOT ENOUGH COINS";
			}
		}

		if (control == "leaderboard") 
		{
			// Only raises Gamecenter's flag; Gamecenter.Update submits the score or opens the
			// board once sign-in has succeeded.
			if (Prime31.PlayGameServices.isSignedIn())		//isSignedIn
			{
				Gamecenter.show_leaderboard = true;
			} 
			else 
			{
				Prime31.PlayGameServices.authenticate ();
				Gamecenter.show_leaderboard = true;
			}
		}

		if (control == "achievement")
		{
		}

		if (control == "facebook") 
		{
			// Without a valid session this only logs in, so sharing needs a second press.
			if (Prime31.FacebookAndroid.isSessionValid ())
			{
				var parameters = new System.Collections.Generic.Dictionary<string,object>();
				parameters.Add( "contentURL", "https://play.google.com/store/apps/details?id=com.ixrivan.SniperShooter&hl=en");
				parameters.Add( "title", "Beat My Score");
				parameters.Add( "imageURL",  KeyList.IMAGE_URL);
				parameters.Add( "description", string.Empty);
				
				Prime31.FacebookAndroid.showFacebookShareDialog(parameters);
			} 
			else 
			{
				Prime31.FacebookAndroid.loginWithReadPermissions (new string[] {"email","user_birthday", "user_friends"});
			}
		}

		if (control == "twitter") 
		{
			Prime31.TwitterAndroid.showLoginDialog (false);
		}

		if (control == "back")
		{
			// Returns to the previous canvas as tracked by GameStatus.
			GameStatus.GoBackCanvas ();	
		}

	}

	/// <summary>
	/// With activation off, the scene loads in the background and does not switch until EndLoading
	/// sets allowSceneActivation.
	/// </summary>
	IEnumerator BeginLoading (string levelName)
	{
		async = Application.LoadLevelAsync (levelName);
		async.allowSceneActivation = false;
		yield return async;
	}

	IEnumerator EndLoading ()
	{
		yield return new WaitForSeconds (0.1f);
		yield return new WaitForSeconds (0.3f);
		if (async!=null && percentage >= 100) 
		{
			async.allowSceneActivation = true;
		}
	}

	/// <summary>
	/// Fires the first active weapon object: sniper, then machine gun, then launcher.
	/// </summary>
	public void Shoot()
	{
		if(snp.activeSelf == true)
		{
			snp.GetComponent <Sniper>().SniperFire();
		}
		else if(mGun.activeSelf == true)
		{
			mGun.GetComponent <MGun>().MGFire();
		}
		else if(rLauncher.activeSelf == true)
		{
			rLauncher.GetComponent <RLauncher>().RLFire();
		}
	}

	/// <summary>
	/// Zooms only for the guns named "SNP" or "RPG"; other guns ignore the press.
	/// </summary>
	public void Zoom()
	{
		Debug.Log("Zoom button pressed");
		if(GameStatus.CurrentGun == "SNP" || GameStatus.CurrentGun == "RPG")
		{
			Debug.Log("Chek weapon and zoom");
			GameObject.FindWithTag ("Player").GetComponent <GunHanddle> ().Zoom();
		}
	}

	public void WeaponSwitch()
	{
		// Needs an object tagged Player with a GunHanddle component.
		GameObject.FindWithTag ("Player").GetComponent <GunHanddle> ().SwitchGun();
	}

	public void PositionSwap()
	{
		// Needs an object tagged Player with a Player component.
		GameObject.FindWithTag ("Player").GetComponent <Player> ().ToggleSwap();
	}

	public void OnPointerDown () 
	{
		isFireHeld = true;
	}

	public void OnPointerUp () 
	{
		isFireHeld = false;
	}

}
