using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game as the start joins it: a fresh engine with the example's scenes, PlayerPrefs in
/// memory, and the player's inputs, each followed by half a second of game time.
/// </summary>
public static class World
{
	public static readonly List<string> Log = new List<string>();

	public static void Start(params string[] maps)
	{
		Host.Reset();
		Log.Clear();
		Host.Output = Log.Add;
		Scenes.Register(maps);
	}

	/// <summary>Loads a scene as the game does and lets it start.</summary>
	public static void Load(int scene)
	{
		Application.LoadLevel(scene);
		Host.Run(0.5f);
	}

	/// <summary>The menu scene from its title: touch to start, then the intro story to the main menu.</summary>
	public static void MainMenu()
	{
		Load(1);
		Host.Run(0.5f);
		Tap("TouchToStartButton");
		Host.Run(33f);
	}

	/// <summary>Plays a level from a map, as a level button does.</summary>
	public static void Play(Config.LEVEL_ID id, string map)
	{
		Start(map);
		Level.Instance.PlayLevel(id);
		Host.Run(0.5f);
	}

	public static void Tap(string name, int n = 1)
	{
		GameObject go = Scenes.Find(name, n);
		Assert.True(go != null, "nothing named " + name + " to tap");
		UICamera.Tap(go);
		Host.Run(0.5f);
	}

	public static void Key(KeyCode key)
	{
		Host.PressKey(key);
		Host.Run(0.5f);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Host.LiveObjects().Where(g => g.name == name).Select(g => g.GetComponent<T>()).First(c => c != null);
	}

	public static string Text(string name) { return Get<UILabel>(name).text; }

	/// <summary>Exceptions the frames logged; a test expects none.</summary>
	public static IEnumerable<string> Errors { get { return Log.Where(l => l.Contains("Exception")); } }
}
