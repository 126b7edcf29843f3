using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// the tests share the engine's and the game's statics
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the program's scenes as the console does: a fresh player, levels, frames, clicks.
static class Play
{
	static Dictionary<FieldInfo, object> first;

	// a fresh player with the program's scenes; the game's statics back to their first values
	public static void Fresh(int seed = 3)
	{
		Player.Reset();
		if (first == null)
			first = typeof(defines).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsSubclassOf(typeof(Delegate))).ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> field in first)
			field.Key.SetValue(null, field.Value is IList && !(field.Value is Array) ? Activator.CreateInstance(field.Key.FieldType) : field.Value);
		UnityEngine.Random.seed = seed;
		Scenes.Register();
	}

	public static void Load(string level)
	{
		Application.LoadLevel(level);
		Player.Frame();
	}

	// the Game level, ridden until the opening camera move is over; in the first game the tutorial keeps the traffic off
	public static ControllerScript Ride(bool tutorialDone = true)
	{
		PlayerPrefs.SetInt("showTutorial", tutorialDone ? 1 : 0);
		Load("Game");
		Frames(1);
		while (CameraHandler.moveCamera)
			Frames(1);
		return defines.controllerScriptRef;
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Player.Frame();
	}

	// frames until the condition holds, at most the given count
	public static bool Until(Func<bool> condition, int most)
	{
		for (int i = 0; i < most && !condition(); i++)
			Player.Frame();
		return condition();
	}

	public static GUIControl Drawn(string name) { return Player.controls.FirstOrDefault(c => c.label == name || c.text == name); }

	// clicks the centre of the button drawn last frame, and runs one frame
	public static void Click(string name)
	{
		GUIControl button = Player.controls.First(c => c.kind == "Button" && c.label == name);
		Player.Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
		Player.Frame();
	}

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static int Logged(string text) { return Player.log.Count(l => l.Contains(text)); }

	public static void NoErrors() { string error = Player.log.FirstOrDefault(l => l.Contains("Exception")); Assert.True(error == null, error); }

	public static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}
}
