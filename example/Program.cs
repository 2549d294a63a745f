// The start: plays the engine's part. It registers each scene's builder, loads the splash, turns
// typed commands into key presses and taps, runs game time and prints what a player would see.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Host.PrefsFile = Path.Combine(AppContext.BaseDirectory, "game.prefs");
		Scenes.Register(args.Select(File.ReadAllText).ToArray());
		Application.LoadLevel(0);
		Host.Run(0.5f);
		Console.WriteLine(Screen());
		string line;
		while ((line = Console.ReadLine()) != null && !Host.QuitRequested)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			float seconds = 0.5f;
			switch (words[0])
			{
				case "w": Host.PressKey(KeyCode.W); break;
				case "a": Host.PressKey(KeyCode.A); break;
				case "s": Host.PressKey(KeyCode.S); break;
				case "d": Host.PressKey(KeyCode.D); break;
				case "up": Host.PressKey(KeyCode.UpArrow); break;
				case "left": Host.PressKey(KeyCode.LeftArrow); break;
				case "down": Host.PressKey(KeyCode.DownArrow); break;
				case "right": Host.PressKey(KeyCode.RightArrow); break;
				case "z": Host.PressKey(KeyCode.Z); break;
				case "back": Host.PressKey(KeyCode.Escape); break;
				case "pause": Host.Pause(true); Host.Pause(false); break;
				case "send":
					GameObject receiver = words.Length < 3 ? null : GameObject.Find(words[1]);
					if (receiver == null) { Console.WriteLine("no active object named " + (words.Length < 2 ? "" : words[1])); continue; }
					receiver.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
					break;
				case "wait": seconds = float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture); break;
				case "tap":
					if (words.Length < 3 || !int.TryParse(words[words.Length - 1], out int n)) n = 0;
					string name = string.Join(" ", words.Skip(1).Take(words.Length - (n > 0 ? 2 : 1)));
					GameObject target = Scenes.Find(name, Math.Max(n, 1));
					if (target == null) { Console.WriteLine("no active object named " + name); continue; }
					// A popup's full-screen collider, while on, is in front of all but the popup's own buttons.
					Popup popup = Popup.Instance;
					if (popup != null && popup.collider.enabled && !popup.GetComponentsInChildren<Transform>().Contains(target.transform))
					{ Console.WriteLine("the popup is in front: the tap on " + name + " reaches nothing"); continue; }
					if (!OnBoard(target) || Camera.main == null) UICamera.Tap(target);
					else Touch(target.transform.position, target.transform.position);
					break;
				case "swipe":
					GameObject player = GameObject.FindGameObjectWithTag("Player");
					if (player == null) continue;
					Vector3 to = words.Length < 2 ? Vector3.zero : words[1] == "up" ? Vector3.forward : words[1] == "down" ? Vector3.back : words[1] == "left" ? Vector3.left : Vector3.right;
					Touch(player.transform.position, player.transform.position + to * 2);
					break;
				default: Console.WriteLine("commands: w a s d z, up down left right, back, pause, tap NAME [N], swipe up|down|left|right, send OBJECT MESSAGE [ARG], wait SECONDS, quit"); continue;
			}
			Host.Run(seconds);
			Console.WriteLine(Screen());
		}
		return 0;
	}

	/// <summary>A tap on the board lands on the world through the main camera, not on NGUI.</summary>
	static bool OnBoard(GameObject go)
	{
		return go.name == "Floor" || new[] { "Box", "Goal", "Obstacle", "Relic" }.Contains(go.tag);
	}

	/// <summary>A finger down on one world point and up on another, through the main camera.</summary>
	static void Touch(Vector3 from, Vector3 to)
	{
		Host.MouseDown(Camera.main.WorldToScreenPoint(from));
		Host.Frame();
		Host.MouseUp(Camera.main.WorldToScreenPoint(to));
	}

	/// <summary>The active views, the visible labels and popups, and in a level the board.</summary>
	public static string Screen()
	{
		var text = new System.Text.StringBuilder();
		text.AppendLine("-- views: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType(typeof(GameView)).Cast<GameView>()
			.Where(v => v.camera != null && v.camera.enabled).Select(v => v.name)));
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>().Where(Scenes.Visible))
			text.AppendLine("   " + (label.name == "Label" ? label.transform.parent.name : label.name) + ": " + label.text.Replace("\n", " "));
		string sprites = string.Join(", ", UnityEngine.Object.FindObjectsOfType(typeof(UISprite)).Cast<UISprite>().Where(Scenes.Visible)
			.GroupBy(s => s.name).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key));
		if (sprites.Length > 0) text.AppendLine("   sprites: " + sprites);
		string board = Scenes.Board();
		if (board != null) text.Append(board);
		return text.ToString().TrimEnd();
	}
}
