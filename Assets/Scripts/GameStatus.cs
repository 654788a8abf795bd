using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's shared state and the Canvas screens. A screen is one of ScreenList's panels under the
/// scene's "Canvas"; SetCanvasScreen shows one of them and hides the others, and GoBackCanvas
/// returns to the screen shown before it.
/// </summary>
public class GameStatus
{
	/// <summary>
	/// The scene the loader opens: the splash loads the main menu, the wave and map buttons set
	/// their scene before showing the loading panel.
	/// </summary>
	public static string CurrentScene = "S1_MainMenu";
	public static string CurrentScreen = ScreenList.MAIN_MENU;
	public static string CurrentGun = Constant.SNIPER;
	public static bool Finished = false;
	public static string GameOverStatus = "";
	public static string Message = "";
	public static int Killed = 0;
	public static bool InfinityMode = false;
	public static List<GameObject> InfinityEnemies = new List<GameObject>();
	public static bool Started = false;

	static string[] screens = { ScreenList.MAIN_MENU, ScreenList.EXIT, ScreenList.SETTING, ScreenList.SELECT_MAP,
		ScreenList.PURCHASE_MAP, ScreenList.SELECT_WEAPON, ScreenList.LOADING, ScreenList.SELECT_WAVE, ScreenList.GAMEPLAY,
		ScreenList.HUD, ScreenList.PAUSED, ScreenList.GAME_OVER, ScreenList.GAME_COMPLETED };

	/// <summary>
	/// The screens left on the way to the current one, the last one on top. Opening a screen that
	/// is already in it goes back to it, so "no", "cancel" and "resume" do not pile up screens.
	/// </summary>
	static List<string> history = new List<string>();

	/// <summary>
	/// Saved settings; 2.5 is the look speed the controller has without the scope, 1 full volume.
	/// </summary>
	public static float Sensitivity
	{
		get
		{
			return PlayerPrefs.HasKey(DataList.SENSITIVITY) ? PlayerPrefs.GetFloat(DataList.SENSITIVITY) : 2.5f;
		}
	}

	public static float Volume
	{
		get
		{
			return PlayerPrefs.HasKey(DataList.VOLUME) ? PlayerPrefs.GetFloat(DataList.VOLUME) : 1f;
		}
	}

	/// <summary>
	/// The panel named name under the Canvas, found even while it is inactive.
	/// </summary>
	public static GameObject GetCanvasPanel(string name)
	{
		return GameObject.Find("Canvas").transform.FindChild(name).gameObject;
	}

	/// <summary>
	/// A child of the Canvas (parent "Canvas") or of one of the Canvas's panels.
	/// </summary>
	public static GameObject GetChild(string parent, string child)
	{
		Transform canvas = GameObject.Find("Canvas").transform;
		Transform holder = parent == "Canvas" ? canvas : canvas.FindChild(parent);
		return holder.FindChild(child).gameObject;
	}

	public static GameObject SetCanvasScreen(string name)
	{
		Transform canvas = GameObject.Find("Canvas").transform;
		int index = history.IndexOf(name);
		if (index >= 0)
		{
			history.RemoveRange(index, history.Count - index);
		}
		else if (CurrentScreen != name && canvas.FindChild(CurrentScreen) != null)
		{
			history.Add(CurrentScreen);
		}
		ShowScreen(name);
		return canvas.FindChild(name).gameObject;
	}

	/// <summary>
	/// Back one screen (Escape and the "back" buttons). Nothing happens on the first screen or
	/// while a scene is loading.
	/// </summary>
	public static void GoBackCanvas()
	{
		if (history.Count == 0 || CurrentScreen == ScreenList.LOADING)
		{
			return;
		}
		string previous = history[history.Count - 1];
		history.RemoveAt(history.Count - 1);
		Debug.Log("Back to " + previous);
		ShowScreen(previous);
	}

	static void ShowScreen(string name)
	{
		Transform canvas = GameObject.Find("Canvas").transform;
		foreach (string screen in screens)
		{
			Transform panel = canvas.FindChild(screen);
			if (panel != null)
			{
				panel.gameObject.SetActive(screen == name);
			}
		}
		CurrentScreen = name;
	}

	/// <summary>
	/// A run is under way (scene start and resume): the pause button shows and the menu's screen
	/// history is dropped.
	/// </summary>
	public static void GamePlay()
	{
		Started = true;
		CurrentScreen = ScreenList.GAMEPLAY;
		history.Clear();
	}

	public static void Pause()
	{
		Time.timeScale = 0f;
		AudioListener.pause = true;
	}

	public static void Resume()
	{
		Time.timeScale = 1f;
		AudioListener.pause = false;
	}

	/// <summary>
	/// Leaving a run for the main menu: the run's state is cleared and time runs again.
	/// </summary>
	public static void Menu()
	{
		Resume();
		Finished = false;
		GameOverStatus = "";
		Killed = 0;
		InfinityMode = false;
		Started = false;
		CurrentGun = Constant.SNIPER;
		InfinityEnemies.Clear();
		CurrentScene = "S1_MainMenu";
		CurrentScreen = ScreenList.MAIN_MENU;
		history.Clear();
	}

	/// <summary>
	/// One more hit on target, counted in hits for that target alone; returns its hits so far.
	/// </summary>
	public static int AddHit(Dictionary<GameObject, int> hits, GameObject target)
	{
		int count;
		hits.TryGetValue(target, out count);
		hits[target] = count + 1;
		return count + 1;
	}

	public static void UpdateSensitivity(float value)
	{
		FPSController controller = GameObject.FindWithTag("Player").GetComponent<FPSController>();
		controller.sensitivityX = value;
		controller.sensitivityY = value;
		PlayerPrefs.SetFloat(DataList.SENSITIVITY, value);
		PlayerPrefs.Save();
	}

	public static void UpdateVolume(float value)
	{
		AudioListener.volume = value;
		PlayerPrefs.SetFloat(DataList.VOLUME, value);
		PlayerPrefs.Save();
	}
}
