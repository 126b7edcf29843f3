// Stand-in for Unity's runtime services: Time, Input, Screen, PlayerPrefs, Resources, Application, Debug and the coroutine yields.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		// kept, not applied
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 acceleration { get { return Player.acceleration; } }
		public static int touchCount { get { return Player.touches.Length; } }
		public static Touch[] touches { get { return Player.touches.ToArray(); } }
		public static Touch GetTouch(int index) { return Player.touches[index]; }

		public static float GetAxis(string axisName)
		{
			float value;
			return Player.axes.TryGetValue(axisName, out value) ? value : 0f;
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		// set by the host
		public static int width = 1024, height = 768;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	// in memory; a key read as another type than it was stored gives the default, as in Unity
	public static class PlayerPrefs
	{
		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Player.prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Player.prefs[key] = value; }
		public static void SetFloat(string key, float value) { Player.prefs[key] = value; }
		public static void SetString(string key, string value) { Player.prefs[key] = value; }
		public static void DeleteKey(string key) { Player.prefs.Remove(key); }
	}

	public static class Resources
	{
		// a prefab the host added, else an AudioClip for a file Resources/<path>.* beside the program, else null
		public static Object Load(string path) { return Player.Load(path); }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static int loadedLevel { get; internal set; }

		// levels load at the end of the frame
		public static void LoadLevel(string name) { Player.LoadLevel(name, -1); }
		public static void LoadLevel(int index) { Player.LoadLevel(null, index); }
		public static AsyncOperation LoadLevelAsync(string name) { return Player.LoadLevel(name, -1); }

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Player.log.Add(message + string.Empty);
		}

		public static void LogError(object message) { Log(message); }

		// pauses the player
		public static void Break() { Player.paused = true; }
	}
}
