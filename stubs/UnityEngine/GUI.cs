// Stand-in for Unity's immediate-mode GUI: nothing is drawn; each control is recorded in Player.controls,
// and a Button returns true when the pending click lies in its rect (the first such button takes it).
using System;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = string.Empty;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public static class GUI
	{
		public static Color color = Color.white;

		static Rect Record(string kind, Rect position, string text, GUIStyle style, Texture image)
		{
			Rect onScreen = new Rect(position.x + Player.guiOrigin.x, position.y + Player.guiOrigin.y, position.width, position.height);
			Player.drawing.Add(new GUIControl { kind = kind, rect = onScreen, text = text, style = style == null ? null : style.name, texture = image ? image.name : null, angle = Player.guiAngle });
			return onScreen;
		}

		public static void Label(Rect position, string text) { Label(position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, style, null); }

		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, null, null, image); }

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect onScreen = Record("Button", position, text, style, null);
			if (Player.click == null || !onScreen.Contains(Player.click.Value))
				return false;
			Player.click = null;
			return true;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			Record("TextField", position, text, null, null);
			return text;
		}

		public delegate void WindowFunction(int id);

		// calls its function with the window's corner as the origin of what it draws
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Record("Window", clientRect, text, style, null);
			Vector2 origin = Player.guiOrigin;
			Player.guiOrigin = new Vector2(origin.x + clientRect.x, origin.y + clientRect.y);
			try { func(id); }
			finally { Player.guiOrigin = origin; }
			return clientRect;
		}
	}

	public static class GUIUtility
	{
		// the angle is kept for the controls after it in that OnGUI call
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { Player.guiAngle += angle; }
	}
}
