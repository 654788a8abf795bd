// A stand-in for the Unity engine: Input (keys and touches given by the host), Time and Screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl,
		Mouse0 = 323, Mouse1, Mouse2
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
		internal static List<Touch> frameTouches = new List<Touch>(), nextTouches = new List<Touch>();

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); nextDown.Clear(); nextUp.Clear(); frameTouches.Clear(); nextTouches.Clear();
		}
		internal static void BeginFrame()
		{
			down = nextDown; up = nextUp; frameTouches = nextTouches;
			nextDown = new HashSet<KeyCode>(); nextUp = new HashSet<KeyCode>(); nextTouches = new List<Touch>();
			held.UnionWith(down);
		}
		internal static void EndFrame()
		{
			held.ExceptWith(up);
			down.Clear(); up.Clear(); frameTouches.Clear();
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		// Unity's default input axes: Fire1 is the left control key or the left mouse button, Jump the space bar.
		static KeyCode[] Button(string name)
		{
			// Only Fire1 and Jump are set up, so any other name throws here, including names such
			// as Fire2 or Horizontal that Unity's default input settings define.
			switch (name)
			{
				case "Fire1": return new[] { KeyCode.LeftControl, KeyCode.Mouse0 };
				case "Jump": return new[] { KeyCode.Space };
			}
			throw new System.ArgumentException("Input Button " + name + " is not setup.");
		}
		public static bool GetButton(string name) { foreach (KeyCode k in Button(name)) if (GetKey(k)) return true; return false; }

		public static int touchCount { get { return frameTouches.Count; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.Dt * timeScale; } }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 here, whereas Unity reports the real window or display
		/// size.
		/// </summary>
		public static int width = 1280, height = 720;
	}
}
