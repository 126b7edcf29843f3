// The console: the phone's part. It builds the scenes, loads level 0 and reads commands, one a line,
// from standard input; the game's Debug lines are printed as they come.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	const string Help = @"frames N          run N frames of 0.02 s (default 1)
tilt X            tilt the phone (Input.acceleration.x, -1 to 1)
touch [X Y]       touch the screen (y from the bottom; default the centre)
release [X Y]     lift the finger
axis NAME V       set an input axis (Horizontal, Vertical)
click NAME        click the control drawn last frame whose style, text or texture is NAME, run the frame
                  that takes the click and one more, so that screen shows what the click led to
screen            the controls drawn last frame
objects [TEXT]    the active objects whose name holds TEXT
inspect NAME      the public fields and properties of each component of that object
statics CLASS     a class's static fields (e.g. defines)
prefs [KEY VALUE] list the PlayerPrefs, or set one
help, quit";

	/// <summary>
	/// Where touch and release act when given no coordinates: it starts at the screen centre and
	/// keeps the last X Y given, so "touch 10 20" followed by a bare "release" lifts the finger at
	/// (10, 20).
	/// </summary>
	static Vector2 finger = new Vector2(Screen.width / 2, Screen.height / 2);

	public static void Main()
	{
		// Scenes registers the levels and prefabs before any level loads. The frame run after
		// loading fills Player.controls, so the first screen or click command sees what level 0
		// drew.
		Scenes.Register();
		Application.LoadLevel(0);
		Player.Frame();
		Console.WriteLine("Highway Rider on the stand-in engine. Type help for the commands.");
		string line;
		// ReadLine gives null at the end of input, which ends the session just as quit does.
		while ((line = Console.ReadLine()) != null)
		{
			// Null separators split on any whitespace, and empty entries are dropped, so "  tilt
			// 0.5 " gives the two words "tilt" and "0.5".
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "quit")
				break;
			try
			{
				// The second argument is the line after the command word, with its inner spaces
				// kept, so "inspect Main Camera" passes "Main Camera". The line is trimmed first
				// so that the cut starts where the first word ends.
				Run(words, line.Trim().Substring(words[0].Length).Trim());
			}
			catch (Exception e)
			{
				// A bad number or a missing argument throws out of Run; its message is printed and
				// the next line is read.
				Console.WriteLine("? " + e.Message);
			}
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" read the same whatever the machine's locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Run(string[] words, string rest)
	{
		switch (words[0])
		{
		case "frames":
			int count = words.Length > 1 ? int.Parse(words[1]) : 1;
			// The loop stops early once Player.paused is set, so fewer than N frames may run; the
			// status line is still printed, even for N of 0.
			for (int i = 0; i < count && !Player.paused; i++)
				Player.Frame();
			Console.WriteLine(Application.loadedLevelName + ", " + Time.time.ToString("0.00") + " s" + (Player.paused ? " (paused by Debug.Break)" : ""));
			break;
		case "tilt":
			Player.Tilt(Number(words[1]));
			break;
		case "touch":
			if (words.Length > 2)
				finger = new Vector2(Number(words[1]), Number(words[2]));
			Player.Touch(finger.x, finger.y);
			break;
		case "release":
			if (words.Length > 2)
				finger = new Vector2(Number(words[1]), Number(words[2]));
			Player.Release(finger.x, finger.y);
			break;
		case "axis":
			Player.SetAxis(words[1], Number(words[2]));
			break;
		case "click":
			// A button is preferred over a label or texture of the same name, since only
			// GUI.Button takes a click.
			GUIControl control = Player.controls.FirstOrDefault(c => c.kind == "Button" && Named(c, rest)) ?? Player.controls.FirstOrDefault(c => Named(c, rest));
			if (control == null)
			{
				Console.WriteLine("no control " + rest + " on the screen");
				break;
			}
			// Clicks the centre of the control's rect, which GUI stored in screen coordinates with
			// any window's corner already added.
			Player.Click(control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
			Player.Frame();
			Player.Frame();
			Console.WriteLine("clicked " + control);
			break;
		case "screen":
			foreach (GUIControl c in Player.controls)
				Console.WriteLine(c);
			break;
		// A match whose parent's name also holds TEXT is skipped, since it is already printed
		// under that parent; with no TEXT, every active root object is listed with its tree.
		case "objects":
			// each match with its children under it
			foreach (GameObject go in Player.sceneObjects.Where(o => o.active && o.name.Contains(rest) && (o.transform.parent == null || !o.transform.parent.name.Contains(rest))))
				foreach (Transform part in go.GetComponentsInChildren(typeof(Transform)))
				{
					// Counts the parent steps from this part up to the match; a grandchild counts
					// 2 and is indented four spaces.
					int depth = 0;
					for (Transform t = part; t != go.transform; t = t.parent)
						depth++;
					Console.WriteLine(new string(' ', 2 * depth) + part.name + " " + part.position + " " + string.Join(", ", Components(part.gameObject).Select(c => c.GetType().Name)));
				}
			break;
		case "inspect":
			GameObject target = GameObject.Find(rest) ?? Player.sceneObjects.FirstOrDefault(o => o.name == rest);
			if (target == null)
			{
				Console.WriteLine("no object " + rest);
				break;
			}
			foreach (Component c in Components(target))
			{
				Console.WriteLine(c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (disabled)" : ""));
				foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public))
					Show(m, c);
			}
			break;
		case "statics":
			// Searches every loaded assembly. Assembly.GetType needs the namespace-qualified name,
			// and private static fields are listed too.
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(rest)).FirstOrDefault(t => t != null);
			if (type == null)
			{
				Console.WriteLine("no class " + rest);
				break;
			}
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				Console.WriteLine("  " + f.Name + " = " + Format(f.GetValue(null)));
			break;
		case "prefs":
			if (words.Length > 2)
			{
				int whole;
				float real;
				// The stored type is guessed from the value: an integer goes to SetInt, then any
				// other number to SetFloat, and otherwise the text after the key, spaces kept, to
				// SetString, so "prefs name Red Bike" stores "Red Bike".
				if (int.TryParse(words[2], out whole))
					PlayerPrefs.SetInt(words[1], whole);
				else if (float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out real))
					PlayerPrefs.SetFloat(words[1], real);
				else
					PlayerPrefs.SetString(words[1], rest.Substring(words[1].Length).Trim());
			}
			foreach (var pref in Player.playerPrefs.OrderBy(p => p.Key))
				Console.WriteLine("  " + pref.Key + " = " + Format(pref.Value));
			break;
		case "help":
			Console.WriteLine(Help);
			break;
		default:
			Console.WriteLine("? " + words[0] + ": type help");
			break;
		}
	}

	// the object's own components, not its children's
	static Component[] Components(GameObject go) { return go.GetComponentsInChildren(typeof(Component)).Where(c => c.gameObject == go).ToArray(); }

	static bool Named(GUIControl c, string name) { return c.style == name || c.text == name || c.texture == name; }

	// public fields, and properties of simple types and of objects (by name)
	static void Show(MemberInfo m, Component c)
	{
		FieldInfo f = m as FieldInfo;
		PropertyInfo p = m as PropertyInfo;
		// Properties are skipped when indexed, when declared on UnityEngine.Object or Component
		// themselves, or when of a reference type other than string or a UnityEngine.Object.
		if (f != null)
			Console.WriteLine("  " + f.Name + " = " + Format(f.GetValue(c)));
		else if (p != null && p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(UnityEngine.Object) && p.DeclaringType != typeof(Component)
			&& (p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType.IsSubclassOf(typeof(UnityEngine.Object))))
			Console.WriteLine("  " + p.Name + " = " + Format(p.GetValue(c)));
	}

	static string Format(object value)
	{
		// Order matters: Material is tested before UnityEngine.Object so its colour is shown too,
		// and string before IEnumerable so text is not split into characters. Other collections
		// are formatted item by item, so an int array {1, 2} gives "[1, 2]"; null is not
		// IEnumerable and prints "null".
		if (value is Material)
			return ((Material)value).name + " " + ((Material)value).color;
		if (value is UnityEngine.Object)
			return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "null";
		if (value is GUIStyle)
			return "style " + ((GUIStyle)value).name;
		if (value is string || !(value is IEnumerable))
			return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
		return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
	}
}
