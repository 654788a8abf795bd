// Tests of the menu (jobs 1 to 7): the splash and main menu scenes as the player clicks through them.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// This checks the panel's own active flag (activeSelf) and not activeInHierarchy.
	/// </summary>
	static bool Shown(string panel) { return GameStatus.GetCanvasPanel(panel).activeSelf; }
	/// <summary>
	/// If the path finds nothing, GetComponent is called on null and throws, so the test fails
	/// there instead of reading a default.
	/// </summary>
	static string Text(string path) { return GameObject.Find(path).GetComponent<Text>().text; }
	static string Sprite(string path) { return GameObject.Find(path).GetComponent<Image>().sprite.name; }
	static bool Usable(string path) { return GameObject.Find(path).GetComponent<Button>().interactable; }

	/// <summary>Runs frames until the loader opens the scene; the bar, as the menu last drew it, must be full.</summary>
	static void Load(string scene)
	{
		Image bar = GameObject.Find("LoadingImage").GetComponent<Image>();
		// The loop ends as soon as the scene name is no longer S1_MainMenu, so Load only works
		// when it is called from the main menu.
		for (int frame = 0; Host.LoadedSceneName == "S1_MainMenu"; frame++)
		{
			// A limit of 1500 frames makes a loader that never finishes fail with a message
			// instead of hanging the run.
			Assert.True(frame < 1500, "the loader never opened the scene");
			Host.Frame();
		}
		// The bar Image was found before the frames ran, so this reads the last value the menu
		// set, even after the scene has changed.
		Assert.Equal(1f, bar.fillAmount);
		Assert.Equal(scene, Host.LoadedSceneName);
	}

	[Fact]
	public void StartUpSignsInAndOpensTheMainMenuAfterOneSecond()
	{
		// The two waits of 0.9 s and 0.2 s fall either side of the one-second switch: the scene is
		// still Splash at 0.9 s and is the main menu at 1.1 s.
		Play.Start(0);
		Play.Do("wait 0.9");
		Assert.Equal("Splash", Host.LoadedSceneName);
		Assert.True(Prime31.PlayGameServices.isSignedIn());
		Play.Do("wait 0.2");
		Assert.Equal("S1_MainMenu", Host.LoadedSceneName);
		Assert.True(Shown("MainMenuPanel"));
		Assert.NotNull(GameObject.Find("Gamecenter"));
	}

	[Fact]
	public void MenuButtonsOpenTheirScreensAfterOneSecondAndBackReturns()
	{
		// The pairs after the scene index preset saved values, which come back later as CoinText
		// "120" and ScoreText "340".
		Play.Start(1, "Coin", 120, "Score", 340);
		Play.Do("click play");
		Assert.Equal("bttn_f", Sprite("play"));
		Assert.False(Usable("play"));
		Assert.True(GameObject.Find("Audio1").GetComponent<AudioSource>().isPlaying);
		// The first click swapped the sprite to bttn_f and made the button non-interactable, so a
		// second click is refused instead of being queued.
		Assert.Contains("not interactable", Play.Do("click play"));
		// After 0.8 s the main menu is still up and after 1.0 s the select map panel has replaced
		// it, which brackets the one-second delay.
		Play.Do("wait 0.8");
		Assert.True(Shown("MainMenuPanel"));
		Play.Do("wait 0.2");
		Assert.True(Shown("SelectMapPanel"));
		Assert.Equal("120", Text("CoinText"));
		Assert.Equal("340", Text("ScoreText"));
		// Escape goes back to the main menu and restores both the interactable flag and the bttn
		// sprite on the play button.
		Play.Do("press Escape");
		Assert.True(Shown("MainMenuPanel"));
		Assert.True(Usable("play"));
		Assert.Equal("bttn", Sprite("play"));
		Play.Do("click setting\nwait 1");
		Assert.True(Shown("SettingPanel"));
		Play.Do("click back\nwait 1");
		Assert.True(Shown("MainMenuPanel"));
		Play.Do("click exit\nwait 1");
		Assert.True(Shown("ExitPanel"));
		Play.Do("click no\nwait 1");
		Assert.True(Shown("MainMenuPanel"));
		// Play.Do returns the log its commands produced, so both link clicks are checked by
		// substring in one string.
		string links = Play.Do("click rate us\nwait 1\nclick more\nwait 1");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", links);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/dev?id=", links);
		Play.Do("click exit\nwait 1\nclick yes\nwait 1");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void PurchaseWithFiveHundredCoinsUnlocksTheSurvivalMap()
	{
		// Exactly 500 coins buys the map and leaves 500 - 500 = 0, while 499 is refused in the
		// test further down.
		Play.Start(1, "Coin", 500);
		Play.Do("click play\nwait 1\nclick map2\nwait 1");
		Assert.True(Shown("PurchaseMapPanel"));
		Assert.Equal("500", Text("PurchaseMapPanel/CoinImage/CoinText"));
		Play.Do("click purchase\nwait 1");
		Assert.True(Shown("SelectMapPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("InfinityModeUnlocked"));
		Assert.Equal("map2unlock", Sprite("map2"));
		Assert.Equal("0", Text("SelectMapPanel/CoinImage/CoinText"));
	}

	[Fact]
	public void ChosenWaveLoadsWhenTheBarIsFull()
	{
		// With an unlocked index of n, waves 1 to n + 1 are usable (see the locked-wave test
		// below), so index 1 allows Wave2.
		Play.Start(1, "UnlockedLevelIndex", 1);
		Play.Do("click play\nwait 1\nclick map1\nwait 1");
		Assert.True(Shown("SelectWavePanel"));
		Play.Do("click Wave2");
		Assert.True(Shown("LoadingPanel"));
		// Clicking a wave stores its number both as levelNumber and as WavePoints before any
		// loading starts.
		Assert.Equal(2, PlayerPrefs.GetInt("levelNumber"));
		Assert.Equal(2, PlayerPrefs.GetInt("WavePoints"));
		Play.Do("wait 1");
		// One second in, the bar is partly full and the scene is still the menu, so loading is
		// gradual and not a single jump.
		Assert.InRange(GameObject.Find("LoadingImage").GetComponent<Image>().fillAmount, 0.01f, 0.99f);
		Assert.Equal("S1_MainMenu", Host.LoadedSceneName);
		Load("S2_WaveMode");
	}

	[Fact]
	public void LoadedInterstitialShowsBeforeTheWaveLoads()
	{
		Play.Start(1);
		Play.Do("click play\nwait 1\nclick map1\nwait 1");
		// The interstitial is loaded by hand so that it is ready when the wave is clicked.
		GameObject.Find("AdManager").GetComponent<SimpleGoogleAdmobScript>().LoadInterstitial();
		Assert.Contains("Ad: interstitial shown", Play.Do("click Wave1"));
		Assert.True(Shown("LoadingPanel"));
		// The target scene is already recorded while the loading panel shows, even though the
		// scene itself has not opened yet.
		Assert.Equal("S2_WaveMode", GameStatus.CurrentScene);
		Assert.Equal(1, PlayerPrefs.GetInt("levelNumber"));
	}

	[Fact]
	public void UnlockedSurvivalMapLoadsSurvivalMode()
	{
		// An unlock flag of 1 alone shows map2 as unlocked, and clicking it loads survival mode
		// without going through the purchase panel.
		Play.Start(1, "InfinityModeUnlocked", 1);
		Play.Do("click play\nwait 1");
		Assert.Equal("map2unlock", Sprite("map2"));
		Play.Do("click map2\nwait 1");
		Assert.True(Shown("LoadingPanel"));
		Load("S3_InfinityMode");
	}

	[Fact]
	public void LeaderboardSubmitsTheBetterScoreAndSocialButtonsLogInThenShare()
	{
		// The 1.1 s wait gets past the splash; with no leader_score saved, a score of 80 is
		// submitted and then stored as leader_score.
		Play.Start(0, "Score", 80);
		Play.Do("wait 1.1");
		string board = Play.Do("click leaderboard\nwait 1.1");
		Assert.Contains("Play Games: score 80 submitted", board);
		Assert.Contains("Play Games: leaderboards", board);
		Assert.Equal(80, PlayerPrefs.GetInt("leader_score"));
		// The first Facebook click only logs in and the second opens the share dialog.
		string facebook = Play.Do("click facebook\nwait 1");
		Assert.Contains("Facebook: logged in", facebook);
		Assert.DoesNotContain("share dialog", facebook);
		Assert.Contains("Facebook: share dialog", Play.Do("click facebook\nwait 1"));
		Assert.Contains("Twitter: login dialog", Play.Do("click twitter\nwait 1"));
	}

	[Fact]
	public void DeleteKeyWipesSavedProgressInTheMenuAndInPlay()
	{
		// Delete is tried in the menu scene (1) and again in a play scene (2), where it runs after
		// 0.1 s of play.
		Play.Start(1, "Coin", 300, "InfinityModeUnlocked", 1);
		Play.Do("press Delete");
		Assert.False(PlayerPrefs.HasKey("Coin"));
		Assert.False(PlayerPrefs.HasKey("InfinityModeUnlocked"));
		Play.Start(2, "Coin", 300, "WavePoints", 1);
		Play.Do("wait 0.1\npress Delete");
		Assert.False(PlayerPrefs.HasKey("Coin"));
	}

	// Rules the jobs rest on.

	[Fact]
	public void PurchaseWithTooFewCoinsSpendsNothingAndCancelRestoresTheHint()
	{
		// 499 is one coin short of the 500 price.
		Play.Start(1, "Coin", 499);
		Play.Do("click play\nwait 1\nclick map2\nwait 1\nclick purchase\nwait 1");
		Assert.True(Shown("PurchaseMapPanel"));
		Assert.Equal("NOT ENOUGH COINS", Text("PurchaseMapPanel/Text"));
		Assert.Equal(499, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(0, PlayerPrefs.GetInt("InfinityModeUnlocked"));
		Play.Do("click cancel\nwait 1");
		Assert.True(Shown("SelectMapPanel"));
		Assert.Equal("map2lock", Sprite("map2"));
		Assert.Equal("CLEAR WAVE MODE OR PURCHASE TO UNLOCK", GameStatus.GetChild("PurchaseMapPanel", "Text").GetComponent<Text>().text);
	}

	[Fact]
	public void WavesPastTheNextOneAreLocked()
	{
		// Index 2 leaves waves 1 to 3 usable and 4 to 6 locked.
		Play.Start(1, "UnlockedLevelIndex", 2);
		Play.Do("click play\nwait 1\nclick map1\nwait 1");
		for (int wave = 1; wave <= 6; wave++)
		{
			Assert.Equal(wave <= 3, Usable("Wave" + wave));
		}
		Assert.Contains("not interactable", Play.Do("click Wave4"));
		Assert.True(Shown("SelectWavePanel"));
	}

	[Fact]
	public void LeaderboardSubmitsNothingWhenTheScoreDoesNotBeatTheLeader()
	{
		// An equal score of 80 against a leader of 80 is not submitted, so only a strictly higher
		// score goes to the board.
		Play.Start(0, "Score", 80, "leader_score", 80);
		string board = Play.Do("wait 1.1\nclick leaderboard\nwait 1.1");
		Assert.DoesNotContain("submitted", board);
		Assert.Contains("Play Games: leaderboards", board);
	}
}
