// Stand-in for UnityEngine's static services (no engine here): Time, Input, Screen, PlayerPrefs,
// Application, Debug, LayerMask and the attributes and enums the scripts name. Frames, input and
// scene builders come from Host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
		public static float realtimeSinceStartup;
		internal static void Reset() { time = 0; deltaTime = 0; frameCount = 0; realtimeSinceStartup = 0; }
	}

	public enum KeyCode
	{
		Escape,
		A, D, S, W, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_nextKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
		internal static Vector3 s_nextMouse;
		internal static bool s_nextDown, s_nextUp;
		static bool s_down, s_up;

		public static Vector3 mousePosition;

		/// <summary>A key fed by the host is down for exactly one frame.</summary>
		public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key); }
		/// <summary>
		/// Only button 0 is ever down in this stub; Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_up; }

		internal static void NextFrame()
		{
			s_keys.Clear();
			s_keys.UnionWith(s_nextKeys);
			s_nextKeys.Clear();
			s_down = s_nextDown;
			s_up = s_nextUp;
			if (s_down || s_up) mousePosition = s_nextMouse;
			s_nextDown = s_nextUp = false;
		}
		internal static void Reset() { s_nextKeys.Clear(); s_keys.Clear(); s_nextDown = s_nextUp = s_down = s_up = false; mousePosition = Vector3.zero; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		internal static void Reset() { width = 1280; height = 720; fullScreen = false; sleepTimeout = SleepTimeout.SystemSetting; }
	}

	/// <summary>Kept in memory, and in the file the host names when it names one.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();
		internal static string s_file;

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return s_values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return s_values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return s_values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return s_values.ContainsKey(key); }
		public static void DeleteAll() { s_values.Clear(); Save(); }

		/// <summary>
		/// Each change writes the file at once in this stub, unlike Unity, which writes prefs on
		/// Save or when the application quits.
		/// </summary>
		static void Set(string key, object value) { s_values[key] = value; Save(); }

		public static void Save()
		{
			if (s_file == null) return;
			File.WriteAllLines(s_file, s_values.Select(p =>
			{
				string kind = p.Value is int ? "int" : p.Value is float ? "float" : "string";
				string text = Convert.ToString(p.Value, CultureInfo.InvariantCulture);
				return kind + "\t" + Escape(p.Key) + "\t" + Escape(text);
			}));
		}

		internal static void Load(string file)
		{
			s_values.Clear();
			s_file = file;
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				if (parts[0] == "int") s_values[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (parts[0] == "float") s_values[key] = float.Parse(text, CultureInfo.InvariantCulture);
				else s_values[key] = text;
			}
		}
		internal static void Reset() { s_values.Clear(); s_file = null; }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;
	}

	public static class Application
	{
		public static int loadedLevel = -1;

		/// <summary>The level loads at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(int index) { Host.s_pendingLoad = index; }
		public static void LoadLevel(string name) { Host.s_pendingLoad = name; }
		public static AsyncOperation LoadLevelAsync(int index) { return Async(index); }
		static AsyncOperation Async(object scene)
		{
			Host.s_pendingLoad = scene;
			return Host.s_pendingAsync = new AsyncOperation();
		}

		public static NetworkReachability internetReachability
		{
			get { return Host.InternetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
		/// <summary>
		/// No browser opens in this stub; Unity opens the URL.
		/// </summary>
		public static void OpenURL(string url) { Host.Output("OpenURL " + url); }
		public static void ExternalCall(string functionName, params object[] args)
		{
			Host.Output("ExternalCall " + functionName + "(" + string.Join(", ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");
		}
		public static void ExternalEval(string script) { Host.Output("ExternalEval " + script); }
		/// <summary>
		/// Only a flag and a log line here; a Unity player closes.
		/// </summary>
		public static void Quit() { Host.QuitRequested = true; Host.Output("Application.Quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Output(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogWarning(object message) { Host.Output("Warning: " + message); }
		public static void LogError(object message) { Host.Output("Error: " + message); }
	}

	/// <summary>Unity's built-in layers; a project layer gets the next free number when first named.</summary>
	public struct LayerMask
	{
		static readonly List<string> s_names = new List<string>();

		public static int NameToLayer(string layerName)
		{
			string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water" };
			int i = Array.IndexOf(builtIn, layerName);
			if (i >= 0) return i;
			if (!s_names.Contains(layerName)) s_names.Add(layerName);
			// An unknown name gets the next free number from 8 in this stub, unlike Unity, which
			// returns -1 for a layer that is not defined.
			return 8 + s_names.IndexOf(layerName);
		}
		internal static void Reset() { s_names.Clear(); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
