// The host's part (what Unity's player does with the touch screen and keys): the player's commands
// from standard input, as ../shared/DESIGN.md lists them, and a plain print of what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>
	/// Every command that acts on the game steps at least one frame afterwards, so its effects run
	/// before the next line is read; aim, show, prefs and an unknown command step none.
	/// </summary>
	public static void Execute(string line)
	{
		// Splits at the first space only: "tap 120 300" gives command "tap" and argument "120
		// 300", and a line with no space gives an empty argument.
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		switch (command)
		{
		case "wait":
			// Host.Run rounds seconds times 60 to a frame count, so "wait 0.5" runs 30 frames and
			// "wait 0.001" runs none; an argument that is not a number makes float.Parse throw out
			// of Execute.
			Host.Run(float.Parse(arg, CultureInfo.InvariantCulture));
			break;
		case "click":
			Click(arg);
			break;
		case "hold":
		case "release":
			Pointer(arg, command == "hold");
			break;
		case "press":
			// The key name is matched to a KeyCode ignoring case; the key goes down in one frame
			// and up in the next, so a press costs two frames.
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
			Host.KeyDown(key);
			Host.Frame();
			Host.KeyUp(key);
			Host.Frame();
			break;
		case "tap":
			// Needs two numbers after tap; with fewer, the indexing below throws
			// IndexOutOfRangeException.
			string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Host.Touch(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
			Host.Frame();
			break;
		case "aim":
			Aim(arg);
			break;
		case "show":
			Show();
			break;
		case "prefs":
			Prefs();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	/// <summary>The object named NAME, or whose slash path ends with NAME: an active one first.</summary>
	static GameObject Find(string name, Func<GameObject, bool> wanted)
	{
		// Holds the first match that is not active, returned only when no active match turns up,
		// while an active match returns at once; with "back", which ends the paths of buttons in
		// several panels, the one in the panel now shown wins.
		GameObject found = null;
		foreach (GameObject obj in Host.AllObjects())
		{
			string path = Path(obj);
			// The "/" before the name keeps a partial name from matching: "ack" does not match
			// "Canvas/SettingPanel/back", while "SettingPanel/back" does.
			if ((obj.name == name || path == name || path.EndsWith("/" + name)) && wanted(obj))
			{
				if (Active(obj))
				{
					return obj;
				}
				found = found ?? obj;
			}
		}
		if (found == null)
		{
			Console.WriteLine("no object " + name);
		}
		return found;
	}

	static string Path(GameObject obj)
	{
		Transform parent = obj.transform.parent;
		return parent == null ? obj.name : Path(parent.gameObject) + "/" + obj.name;
	}

	static bool Active(GameObject obj)
	{
		// Walks up through every parent, since Find also returns objects whose own flag is set but
		// whose panel is hidden.
		for (Transform t = obj.transform; t != null; t = t.parent)
		{
			if (!t.gameObject.activeSelf)
			{
				return false;
			}
		}
		return true;
	}

	static void Click(string name)
	{
		// Only objects with a Button count, so a Text object of the same name is passed over.
		GameObject obj = Find(name, o => o.GetComponent<Button>() != null);
		if (obj == null)
		{
			return;
		}
		Button button = obj.GetComponent<Button>();
		// A refused click prints the reason and invokes nothing, but the frame below still runs.
		if (!Active(obj))
		{
			Console.WriteLine("click " + name + ": not active");
		}
		else if (!button.interactable)
		{
			Console.WriteLine("click " + name + ": not interactable");
		}
		else
		{
			button.onClick.Invoke();
		}
		Host.Frame();
	}

	static void Pointer(string name, bool down)
	{
		GameObject obj = Find(name, o => o.GetComponent<EventTrigger>() != null);
		if (obj == null)
		{
			return;
		}
		if (!Active(obj))
		{
			Console.WriteLine((down ? "hold " : "release ") + name + ": not active");
		}
		else
		{
			// Hold fires the trigger's pointerDown listeners and release its pointerUp ones.
			EventTrigger trigger = obj.GetComponent<EventTrigger>();
			(down ? trigger.pointerDown : trigger.pointerUp).Invoke();
		}
		Host.Frame();
	}

	/// <summary>Turns the main camera (the scripts raycast from it) toward the object's collider centre.</summary>
	static void Aim(string name)
	{
		GameObject obj = Find(name, o => true);
		if (obj == null)
		{
			return;
		}
		if (!Active(obj))
		{
			Console.WriteLine("aim " + name + ": not active");
			return;
		}
		Collider collider = obj.GetComponent<Collider>();
		// Without a collider the camera looks at the object's position; no frame is stepped, so
		// the next command's frames are the first to see the new aim.
		Camera.main.transform.LookAt(collider != null ? collider.bounds.center : obj.transform.position);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Host.LoadedSceneName + "  timeScale " + Number(Time.timeScale));
		GameObject canvas = GameObject.Find("Canvas");
		if (canvas != null)
		{
			for (int i = 0; i < canvas.transform.childCount; i++)
			{
				Transform panel = canvas.transform.GetChild(i);
				// activeSelf is enough here, because GameObject.Find returns only an active
				// Canvas.
				if (panel.gameObject.activeSelf)
				{
					Console.WriteLine("panel " + Describe(panel.gameObject));
					ShowChildren(panel, "  ");
				}
			}
		}
		// The list is cleared by each frame before its OnGUI calls, so these are the labels of the
		// last frame stepped.
		foreach (string label in Host.GuiLabels)
		{
			Console.WriteLine("label " + label);
		}
	}

	static void ShowChildren(Transform parent, string indent)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				Console.WriteLine(indent + Describe(child.gameObject));
				ShowChildren(child, indent + "  ");
			}
		}
	}

	/// <summary>The name, then the text, the image's sprite and fill (when not full), a hidden text or image, a disabled button.</summary>
	static string Describe(GameObject obj)
	{
		string line = obj.name;
		Text text = obj.GetComponent<Text>();
		if (text != null)
		{
			// Newlines are written as a backslash and n, so every object stays on one line of
			// output.
			line += ": \"" + (text.text ?? "").Replace("\n", "\\n") + "\"";
		}
		Image image = obj.GetComponent<Image>();
		if (image != null && image.sprite != null)
		{
			line += " sprite " + image.sprite.name;
		}
		// The loading image, made with fillAmount 0 and no sprite, prints "LoadingImage fill 0"; a
		// full image prints no fill.
		if (image != null && image.fillAmount < 1f)
		{
			line += " fill " + Number(image.fillAmount);
		}
		if ((text != null && !text.enabled) || (image != null && !image.enabled))
		{
			line += " hidden";
		}
		Button button = obj.GetComponent<Button>();
		if (button != null && !button.interactable)
		{
			line += " disabled";
		}
		return line;
	}

	static string Number(float value)
	{
		// At most two decimals, with a point whatever the culture: 0.456 gives "0.46" and 1 gives
		// "1".
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>The saved PlayerPrefs, from the file the engine keeps them in (saved at every change).</summary>
	static void Prefs()
	{
		string file = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt";
		List<string> lines = new List<string>();
		if (File.Exists(file))
		{
			foreach (string saved in File.ReadAllLines(file))
			{
				string[] field = saved.Split('\t');
				// Keeps lines of name, type and value and prints only name and value, so "coins",
				// "int", "5" becomes "pref coins 5".
				if (field.Length == 3)
				{
					lines.Add("pref " + field[0] + " " + field[2]);
				}
			}
		}
		// The ordinal sort makes the listing independent of file order; capitals come before lower
		// case letters.
		lines.Sort(StringComparer.Ordinal);
		foreach (string pref in lines)
		{
			Console.WriteLine(pref);
		}
	}
}
