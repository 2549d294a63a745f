// The scenes as the engine would load them, built in code: the builders register with the host,
// and a few helpers make objects, views, buttons and labels and wire unset fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static partial class Scenes
{
	static string[] s_maps = new string[0];

	/// <summary>The built-in map and its solution, used when the start is given no map files.</summary>
	public const string DefaultMap = "#####\n#@$.#\n#####\n\nd\n";

	public static void Register(string[] maps)
	{
		s_maps = maps.Length > 0 ? maps : new[] { DefaultMap };
		Host.RegisterScene(0, "Splash", Splash);
		Host.RegisterScene(1, "MainMenu Landscape", Menu);
		foreach (Config.LEVEL_ID id in Enum.GetValues(typeof(Config.LEVEL_ID)))
		{
			string map = s_maps[(int)id % s_maps.Length];
			Host.RegisterScene((int)id + 2, id.ToString(), () => Level(map));
		}
	}

	// ---- helpers ----

	public static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	public static GameObject Obj(string name, GameObject parent, Vector3 position, string tag = null)
	{
		GameObject go = Obj(name, parent, tag);
		go.transform.position = position;
		return go;
	}

	/// <summary>A view: a camera with NGUI's UICamera and the view script.</summary>
	public static T View<T>(string name, GameObject parent = null) where T : GameView
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Camera>();
		go.AddComponent<UICamera>();
		return go.AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>A tappable object: a collider, a label child, and the given script.</summary>
	public static T Button<T>(string name, GameObject parent, string text = "") where T : Component
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		Label("Label", go, text);
		return go.AddComponent<T>();
	}

	/// <summary>A button whose tap NGUI forwards to target's function.</summary>
	public static UIButtonMessage Message(string name, GameObject parent, GameObject target, string function, string text = "")
	{
		UIButtonMessage message = Button<UIButtonMessage>(name, parent, text);
		message.target = target;
		message.functionName = function;
		return message;
	}

	/// <summary>Public fields left unset get fresh child objects named after the field.</summary>
	public static T Wire<T>(T component) where T : Component
	{
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(component) as UnityEngine.Object != null) continue;
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(component, Obj(f.Name, component.gameObject));
			else if (t == typeof(Transform)) f.SetValue(component, Obj(f.Name, component.gameObject).transform);
			else if (t == typeof(Collider)) f.SetValue(component, Obj(f.Name, component.gameObject).AddComponent<BoxCollider>());
			else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !typeof(GameView).IsAssignableFrom(t))
				f.SetValue(component, Obj(f.Name, component.gameObject).AddComponent(t));
		}
		return component;
	}

	// ---- what the start prints ----

	/// <summary>The n-th object of that name that a player can see.</summary>
	public static GameObject Find(string name, int n)
	{
		return Host.LiveObjects().Where(g => g.name == name && Shown(g.transform)).Skip(n - 1).FirstOrDefault();
	}

	public static bool Visible(UIWidget widget)
	{
		Vector3 scale = widget.transform.lossyScale;
		return widget.enabled && widget.alpha > 0 && scale.x != 0 && scale.y != 0 && (!(widget is UILabel label) || !string.IsNullOrWhiteSpace(label.text)) && Shown(widget.transform);
	}

	/// <summary>Shown when the object is active, its panels are on and its view's camera is.</summary>
	static bool Shown(Transform transform)
	{
		for (Transform t = transform; t != null; t = t.parent)
		{
			if (!t.gameObject.activeInHierarchy) return false;
			UIPanel panel = t.GetComponent<UIPanel>();
			if (panel != null && !panel.enabled) return false;
			Camera camera = t.GetComponent<Camera>();
			if (camera != null) return camera.enabled;
		}
		return true;
	}

	/// <summary>The level's board as text, null outside a level.</summary>
	public static string Board()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player == null) return null;
		var cells = new Dictionary<Tuple<int, int>, char>();
		Action<string, char> mark = (tag, c) =>
		{
			foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
			{
				var key = Tuple.Create(Mathf.RoundToInt(go.transform.position.x), Mathf.RoundToInt(go.transform.position.z));
				cells[key] = c == '$' && cells.TryGetValue(key, out char under) && under == '.' ? '*' : c == '@' && cells.TryGetValue(key, out under) && under == '.' ? '+' : c;
			}
		};
		mark("Obstacle", '#');
		mark("Relic", 'R');
		mark("Goal", '.');
		mark("Box", '$');
		mark("Player", '@');
		if (cells.Count == 0) return null;
		int minX = cells.Keys.Min(k => k.Item1), maxX = cells.Keys.Max(k => k.Item1);
		int minZ = cells.Keys.Min(k => k.Item2), maxZ = cells.Keys.Max(k => k.Item2);
		var text = new StringBuilder();
		for (int z = maxZ; z >= minZ; z--)
		{
			text.Append("   ");
			for (int x = minX; x <= maxX; x++) text.Append(cells.TryGetValue(Tuple.Create(x, z), out char c) ? c : ' ');
			text.AppendLine();
		}
		return text.ToString();
	}
}
