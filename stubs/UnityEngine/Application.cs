// A stand-in for the Unity engine: Application and SceneManager (build list, loading), PlayerPrefs in a text file, Resources, Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal int scene;
		internal bool done;
		internal float prog;
		public bool allowSceneActivation = true;
		public bool isDone { get { return done; } }
		public float progress { get { return prog; } }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static int loadedLevel { get { return Engine.scene; } }
		public static string loadedLevelName { get { return Engine.scene >= 0 ? Engine.sceneNames[Engine.scene] : ""; } }

		public static void LoadLevel(int index) { Engine.pendingLoad = Engine.SceneIndex(index); }
		public static void LoadLevel(string name) { Engine.pendingLoad = Engine.SceneIndex(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.LoadAsync(Engine.SceneIndex(index)); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadAsync(Engine.SceneIndex(name)); }
		/// <summary>
		/// Only prints the address, where Unity would open it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }
		/// <summary>
		/// Only sets a flag for the host to read, where Unity's player would close.
		/// </summary>
		public static void Quit() { Host.QuitRequested = true; }
	}

	// Ints, floats and strings kept in a text file, one key a line: "name<TAB>type<TAB>value".
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		internal static string Path { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		internal static void Load()
		{
			prefs.Clear();
			if (!File.Exists(Path)) return;
			foreach (string line in File.ReadAllLines(Path))
			{
				string[] p = line.Split(new[] { '\t' }, 3);
				if (p.Length < 3) continue;
				if (p[1] == "int") prefs[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else if (p[1] == "float") prefs[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				else prefs[p[0]] = p[2].Replace("\\n", "\n").Replace("\\\\", "\\");
			}
		}
		public static void Save()
		{
			var lines = new List<string>();
			foreach (var kv in prefs)
			{
				if (kv.Value is int) lines.Add(kv.Key + "\tint\t" + ((int)kv.Value).ToString(CultureInfo.InvariantCulture));
				else if (kv.Value is float) lines.Add(kv.Key + "\tfloat\t" + ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture));
				else lines.Add(kv.Key + "\tstring\t" + ((string)kv.Value).Replace("\\", "\\\\").Replace("\n", "\\n"));
			}
			File.WriteAllLines(Path, lines);
		}
		/// <summary>
		/// Every change is written to the file at once, while Unity writes preferences to disk only
		/// on Save or when the application quits.
		/// </summary>
		static void Set(string key, object value) { prefs[key] = value; Save(); }
		static T Get<T>(string key, T defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); Save(); }
		public static void DeleteAll() { prefs.Clear(); Save(); }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
		public static Object Load(string path, Type systemTypeInstance) { Object o = Load(path); return systemTypeInstance.IsInstanceOfType(o) ? o : null; }
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public static class Debug
	{
		// The frame each line was last logged in: a line logged again in that frame or the next is
		// collapsed, as Unity's console collapses the lines a script logs every frame.
		internal static System.Collections.Generic.Dictionary<string, int> seen = new System.Collections.Generic.Dictionary<string, int>();
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			int frame;
			bool repeat = seen.TryGetValue(line, out frame) && frame >= Engine.frameCount - 1;
			seen[line] = Engine.frameCount;
			if (!repeat) Console.Out.WriteLine(line);
		}
		/// <summary>
		/// Warnings and errors print like plain lines, with no level and no stack trace, unlike
		/// Unity.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		/// <summary>
		/// The rays are never drawn, where Unity shows them in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal int index;
		public int buildIndex { get { return index; } }
		public string name { get { return index >= 0 && index < Engine.sceneNames.Count ? Engine.sceneNames[index] : ""; } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { index = Engine.scene }; }
	}
}
