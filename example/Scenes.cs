// The host's part (what Unity's scene files, inspector and Resources folder hold): the build list,
// the splash and main menu scenes, and the art the scripts load, as blank placeholders.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>Registers the build list and the resources (call after Host.Reset).</summary>
	public static void Setup()
	{
		// The order of these calls sets the build index: Splash is 0, S1_MainMenu 1, S2_WaveMode 2
		// and S3_InfinityMode 3.
		Host.AddScene("Splash", Splash);
		Host.AddScene("S1_MainMenu", MainMenu);
		Host.AddScene("S2_WaveMode", WaveMode);
		Host.AddScene("S3_InfinityMode", InfinityMode);
		// The builders run only when a scene loads, so the sprites and prefabs registered here are
		// in place before any panel looks them up.
		Art();
		Prefabs();
	}

	/// <summary>The sprites the buttons show, a blank placeholder for each Graphics/ name.</summary>
	static void Art()
	{
		string[] sprites = { "bttn", "pause", "setting", "coins", "map1", "map2lock", "map2unlock", "weapon1",
			"weapon2", "weapon2unlock", "leaderboard", "achievement", "facebook", "twitter" };
		foreach (string name in sprites)
		{
			// Each name is registered twice, for pause as "Graphics/pause" and "Graphics/pause_f".
			Host.RegisterResource("Graphics/" + name, new Sprite { name = name });
			Host.RegisterResource("Graphics/" + name + "_f", new Sprite { name = name + "_f" });
		}
	}

	static void Splash()
	{
		Make.Begin();
		Make.Add<Gamecenter>("Gamecenter").splash = new Texture2D(1, 1) { name = "splash" };
	}

	static void MainMenu()
	{
		Make.Begin();
		Make.Object("Main Camera", "MainCamera", typeof(Camera), typeof(AudioListener));
		// One ad manager is shared: the button handler here and WaveButtons below both get this
		// same instance.
		SimpleGoogleAdmobScript ads = Make.Add<SimpleGoogleAdmobScript>("AdManager");
		DynamicButtonClick click = Make.Add<DynamicButtonClick>("DynamicButtonClick");
		click.adManager = ads;
		Make.Object("MainMenu", null, typeof(MainMenu), typeof(Back));
		Make.Add<AudioSource>("Audio1").clip = new AudioClip { name = "click", length = 0.2f };

		// Each button name is also the string the button passes to click.Click, spaces included,
		// as with "rate us".
		Panel("MainMenuPanel", click, "play", "setting", "exit", "rate us", "more", "leaderboard", "facebook", "twitter");
		Panel("SettingPanel", click, "back");
		Panel("ExitPanel", click, "yes", "no");
		Make.Add<Text>("Canvas/ExitPanel/Text").text = "DO YOU WANT TO EXIT?";
		Panel("SelectMapPanel", click, "map1", "map2", "back");
		Totals("SelectMapPanel", typeof(CoinScore));
		Panel("SelectWeaponPanel", click);
		Panel("PurchaseMapPanel", click, "purchase", "cancel");
		Make.Add<Text>("Canvas/PurchaseMapPanel/Text").text = "CLEAR WAVE MODE OR PURCHASE TO UNLOCK";
		Totals("PurchaseMapPanel", typeof(CoinScore));
		Panel("SelectWavePanel", click, "back");
		WaveButtons waves = Make.Add<WaveButtons>("WaveButtons");
		waves.adManager = ads;
		UnityAction[] starts = { waves.Wave1, waves.Wave2, waves.Wave3, waves.Wave4, waves.Wave5, waves.Wave6 };
		// The array is sized from the six start methods, so the two lengths always agree.
		waves.waveButtons = new Button[starts.Length];
		LockedLevels locked = Make.Add<LockedLevels>("Canvas/SelectWavePanel");
		locked.previousLevels = Make.Object("Canvas/SelectWavePanel/PreviousLevels");
		Make.Add<Text>("Canvas/SelectWavePanel/PreviousLevels").text = "CLEAR PREVIOUS WAVES TO UNLOCK";
		for (int i = 0; i < starts.Length; i++)
		{
			string path = "Canvas/SelectWavePanel/Wave" + (i + 1);
			// For i = 0 this makes Canvas/SelectWavePanel/Wave1, whose click calls waves.Wave1 and
			// whose hold calls locked.Locked.
			waves.waveButtons[i] = AddButton(path, "bttn", starts[i]);
			Make.Add<EventTrigger>(path).pointerDown.AddListener(locked.Locked);
		}
		// WaveUnlocking gets the very array WaveButtons holds, so both work on the same Button
		// objects.
		Make.Add<WaveUnlocking>("Canvas/SelectWavePanel").waveButtons = waves.waveButtons;
		Panel("LoadingPanel", click);
		// Starts empty; show prints it as "LoadingImage fill 0" until a script raises the fill.
		Make.Add<Image>("Canvas/LoadingPanel/LoadingImage").fillAmount = 0f;
		Make.Add<Text>("Canvas/LoadingPanel/Text").text = "LOADING...";
	}

	/// <summary>A panel of the Canvas (only MainMenuPanel shown at start) with its menu buttons.</summary>
	static void Panel(string name, DynamicButtonClick click, params string[] buttons)
	{
		GameObject panel = Make.Object("Canvas/" + name, null, typeof(Image));
		// Only the main menu panel starts active; every other panel stays hidden until a script
		// shows it.
		panel.SetActive(name == "MainMenuPanel");
		foreach (string control in buttons)
		{
			// A control with its own Graphics sprite uses it, "map2" starts on "map2lock",
			// "purchase" shows "coins", and the rest, such as "play" or "back", fall back to
			// "bttn".
			string sprite = Resources.Load<Sprite>("Graphics/" + control) != null ? control : control == "map2" ? "map2lock" : control == "purchase" ? "coins" : "bttn";
			// The foreach variable is new on each pass, so each lambda passes its own button's
			// name.
			AddButton("Canvas/" + name + "/" + control, sprite, () => click.Click(control));
		}
	}

	static Button AddButton(string path, string sprite, UnityAction onClick)
	{
		// A sprite name that was never registered leaves the image's sprite null.
		Make.Add<Image>(path).sprite = Resources.Load<Sprite>("Graphics/" + sprite);
		Button button = Make.Add<Button>(path);
		button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>The coin and score texts that the panel's script (CoinScore, CoinScore1) writes.</summary>
	static void Totals(string panel, System.Type script)
	{
		Make.Object("Canvas/" + panel, null, script);
		Make.Add<Image>("Canvas/" + panel + "/CoinImage");
		Make.Add<Text>("Canvas/" + panel + "/CoinImage/CoinText");
		Make.Add<Image>("Canvas/" + panel + "/ScoreImage");
		Make.Add<Text>("Canvas/" + panel + "/ScoreImage/ScoreText");
	}
}
