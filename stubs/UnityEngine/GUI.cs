// A stand-in for the Unity engine: immediate-mode GUI (labels kept for the host, buttons hit by this frame's touches).
namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { name = other.name; fontSize = other.fontSize; }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin;

		static void Show(string text) { if (!string.IsNullOrEmpty(text)) Host.GuiLabels.Add(text); }

		public static void Label(Rect position, string text) { Show(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Show(text); }
		public static void DrawTexture(Rect position, Texture image) { }

		public static bool Button(Rect position, string text) { Show(text); return Hit(position); }
		public static bool Button(Rect position, string text, GUIStyle style) { Show(text); return Hit(position); }
		public static bool Button(Rect position, Texture image) { return Hit(position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Hit(position); }

		// IMGUI counts y from the top of the screen, touches from the bottom.
		static bool Hit(Rect r)
		{
			foreach (Touch t in Input.frameTouches)
				if (r.Contains(new Vector2(t.position.x, Screen.height - t.position.y))) return true;
			return false;
		}
	}
}
