// Stand-in for the iTween plug-in (tweens driven by Hashtable arguments), written from the calls in
// src/ only. Each tween is an iTween component added to the tweened GameObject; its Update advances
// the tween by Time.deltaTime, waits out "delay", then eases from the value found when it starts to
// the target and lands exactly on it (easeOutExpo when no easetype is given). Of the tweens of one
// kind on one object the newest to start wins (value tweens excepted). Callbacks go through
// GameObject.SendMessage (DontRequireReceiver).
// Hash keys read: name, time, speed, delay, easetype, looptype, oncomplete, oncompletetarget,
// oncompleteparams, onupdate, onupdatetarget, onupdateparams, position, scale, rotation, amount,
// x, y, z, r, g, b, a, color, from, to, islocal, space. Numbers may be int, float or double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInQuart, easeInSine, easeOutSine, easeInOutSine, easeOutBack, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	static readonly List<iTween> s_tweens = new List<iTween>();	// live tweens, for Stop and StopByName

	static iTween() { Host.Resetting += s_tweens.Clear; }

	Hashtable m_args;
	string m_type, m_method, m_name;	// type: move, scale, rotate, color, value; method: to, by
	float m_time, m_wait, m_elapsed;
	EaseType m_ease;
	LoopType m_loop;
	bool m_running, m_done, m_reverse, m_local, m_self;
	float[] m_start, m_end;
	Type m_valueType;
	Quaternion m_fromRot;
	Vector3 m_turn;

	// ---- Arguments ----

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		if (args.Length % 2 != 0) Debug.LogError("iTween.Hash: odd number of arguments");
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	static Hashtable Clean(Hashtable args)
	{
		Hashtable h = new Hashtable();
		foreach (DictionaryEntry e in args) h[e.Key is string s ? s.ToLowerInvariant() : e.Key] = e.Value;
		return h;
	}

	static float F(object o) => Convert.ToSingle(o, CultureInfo.InvariantCulture);

	float Num(string key, float def) => m_args.Contains(key) ? F(m_args[key]) : def;

	static T Parse<T>(object o, T def) where T : struct
	{
		if (o is T t) return t;
		if (o != null && System.Enum.TryParse(o.ToString(), true, out T p)) return p;
		return def;
	}

	// A Vector3 (or Transform's position) under key, then x/y/z overriding single axes of it or of cur.
	static Vector3 Target(Hashtable a, string key, Vector3 cur, Func<Transform, Vector3> fromTransform)
	{
		Vector3 v = cur;
		if (a[key] is Vector3 v3) v = v3;
		else if (a[key] is Transform t && fromTransform != null) v = fromTransform(t);
		if (a.Contains("x")) v.x = F(a["x"]);
		if (a.Contains("y")) v.y = F(a["y"]);
		if (a.Contains("z")) v.z = F(a["z"]);
		return v;
	}

	// ---- Public tweens ----

	public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move", "to");
	public static void MoveBy(GameObject target, Hashtable args) => Launch(target, args, "move", "by");
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale", "to");
	public static void ScaleBy(GameObject target, Hashtable args) => Launch(target, args, "scale", "by");
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, "rotate", "to");
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, "rotate", "by");
	public static void ColorTo(GameObject target, Hashtable args) => Launch(target, args, "color", "to");
	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, "value", "to");

	// Puts the object at the given position now and tweens it back to where it was.
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		args = Clean(args);
		bool local = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
		Transform tr = target.transform;
		Vector3 cur = local ? tr.localPosition : tr.position;
		Vector3 from = Target(args, "position", cur, t => local ? t.localPosition : t.position);
		if (local) tr.localPosition = from; else tr.position = from;
		args.Remove("x"); args.Remove("y"); args.Remove("z");
		args["position"] = cur;
		Launch(target, args, "move", "to");
	}

	// Sets the scale given now and tweens it back to the current one.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Vector3 cur = target.transform.localScale;
		target.transform.localScale = Target(args, "scale", cur, t => t.localScale);
		args.Remove("x"); args.Remove("y"); args.Remove("z");
		args["scale"] = cur;
		Launch(target, args, "scale", "to");
	}

	// Called each frame by its user: moves the object a step toward the target (no component).
	// The step is the share Time.deltaTime / time (time 0.05 s by default) of the remaining distance.
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		args = Clean(args);
		bool local = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
		Transform tr = target.transform;
		Vector3 cur = local ? tr.localPosition : tr.position;
		Vector3 to = Target(args, "position", cur, t => local ? t.localPosition : t.position);
		float time = args.Contains("time") ? F(args["time"]) : 0.05f;
		float k = time > 0f ? Mathf.Clamp01(Time.deltaTime / time) : 1f;
		Vector3 v = k >= 1f ? to : cur + (to - cur) * k;
		if (local) tr.localPosition = v; else tr.position = v;
	}

	// The next value of current on its way to target: the share speed * Time.deltaTime of what is left.
	public static float FloatUpdate(float current, float target, float speed)
	{
		float k = Mathf.Clamp01(speed * Time.deltaTime);
		return k >= 1f ? target : current + (target - current) * k;
	}

	// ---- Stopping ----

	public static void Stop(GameObject target)
	{
		foreach (iTween t in s_tweens.ToArray()) if (t.gameObject == target) t.Kill();
	}

	public static void StopByName(string name)
	{
		foreach (iTween t in s_tweens.ToArray()) if (t.m_name == name) t.Kill();
	}

	// Lets the named tweens run again when their component was disabled.
	public static void Resume(string name)
	{
		foreach (iTween t in s_tweens.ToArray()) if (t.m_name == name && t != null) t.enabled = true;
	}

	void Kill()
	{
		m_done = true;
		s_tweens.Remove(this);
		if (this != null) Destroy(this);
	}

	void OnDestroy()
	{
		m_done = true;
		s_tweens.Remove(this);
	}

	// ---- Running ----

	static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		args = Clean(args);
		iTween t = target.AddComponent<iTween>();
		t.m_args = args;
		t.m_type = type;
		t.m_method = method;
		t.m_name = args["name"] as string;
		t.m_time = t.Num("time", 1f);
		t.m_wait = t.Num("delay", 0f);
		t.m_ease = Parse(args["easetype"], EaseType.easeOutExpo);
		t.m_loop = Parse(args["looptype"], LoopType.none);
		t.m_local = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
		t.m_self = Parse(args["space"], Space.Self) == Space.Self;
		s_tweens.Add(t);
	}

	void Update()
	{
		if (m_done) return;
		GameObject go = gameObject;
		float dt = Time.deltaTime;
		if (!m_running)
		{
			m_wait -= dt;
			if (m_wait > 0f) return;
			dt = -m_wait;
			foreach (iTween t in s_tweens.ToArray())
				if (t != this && t.m_running && !t.m_done && t.m_type == m_type && m_type != "value" && t != null && t.gameObject == go) t.Kill();
			Setup();
			m_running = true;
		}
		m_elapsed += dt;
		if (m_elapsed < m_time)
		{
			float p = m_elapsed / m_time;
			Apply(Ease(m_reverse ? 1f - p : p));
			return;
		}
		Apply(m_reverse ? 0f : 1f);
		m_elapsed = 0f;
		if (m_loop == LoopType.none) Kill();
		else if (m_loop == LoopType.pingPong) m_reverse = !m_reverse;
		else if (m_method == "by") Setup();
		SendTo(go, m_args["oncompletetarget"], m_args["oncomplete"] as string, m_args["oncompleteparams"]);
	}

	// Start and end values, read when the tween starts (after its delay).
	void Setup()
	{
		Transform tr = transform;
		switch (m_type)
		{
			case "move":
				if (m_method == "by")
				{
					Vector3 amount = Target(m_args, "amount", Vector3.zero, null);
					m_local = false;
					m_start = A(tr.position);
					m_end = A(tr.position + (m_self ? tr.rotation * amount : amount));
				}
				else
				{
					Vector3 cur = m_local ? tr.localPosition : tr.position;
					m_start = A(cur);
					m_end = A(Target(m_args, "position", cur, t => m_local ? t.localPosition : t.position));
				}
				break;
			case "scale":
				m_start = A(tr.localScale);
				m_end = A(m_method == "by" ? Vector3.Scale(tr.localScale, Target(m_args, "amount", Vector3.one, null))
					: Target(m_args, "scale", tr.localScale, t => t.localScale));
				break;
			case "rotate":
				if (m_method == "by")
				{
					m_turn = Target(m_args, "amount", Vector3.zero, null) * 360f;
					m_fromRot = m_local ? tr.localRotation : tr.rotation;
					m_start = new float[] { 0f };
					m_end = new float[] { 1f };
				}
				else
				{
					Vector3 cur = m_local ? tr.localEulerAngles : tr.eulerAngles;
					Vector3 to = Target(m_args, "rotation", cur, t => m_local ? t.localEulerAngles : t.eulerAngles);
					m_end = A(to);
					m_start = A(to - new Vector3(Turn(cur.x, to.x), Turn(cur.y, to.y), Turn(cur.z, to.z)));
				}
				break;
			case "color":
				Color c = GetColor();
				Color e = m_args["color"] is Color cc ? cc : c;
				if (m_args.Contains("r")) e.r = F(m_args["r"]);
				if (m_args.Contains("g")) e.g = F(m_args["g"]);
				if (m_args.Contains("b")) e.b = F(m_args["b"]);
				if (m_args.Contains("a")) e.a = F(m_args["a"]);
				m_start = A(c);
				m_end = A(e);
				break;
			case "value":
				m_valueType = m_args["from"].GetType();
				m_start = A(m_args["from"]);
				m_end = A(m_args["to"]);
				break;
		}
		if (m_args.Contains("speed") && m_method == "to")
		{
			float d = 0f, sp = Num("speed", 1f);
			for (int i = 0; i < m_start.Length; i++) d += (m_end[i] - m_start[i]) * (m_end[i] - m_start[i]);
			m_time = sp > 0f ? Mathf.Sqrt(d) / sp : 0f;
		}
	}

	// Shortest signed angle from a to b, in degrees.
	static float Turn(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	void Apply(float f)
	{
		float[] v = new float[m_start.Length];
		for (int i = 0; i < v.Length; i++) v[i] = f == 1f ? m_end[i] : f == 0f ? m_start[i] : m_start[i] + (m_end[i] - m_start[i]) * f;
		Transform tr = transform;
		object sent = m_args["onupdateparams"];
		switch (m_type)
		{
			case "move":
				if (m_local) tr.localPosition = V(v); else tr.position = V(v);
				break;
			case "scale":
				tr.localScale = V(v);
				break;
			case "rotate":
				if (m_method == "by")
				{
					Quaternion q = Quaternion.Euler(m_turn * v[0]);
					Quaternion r = m_self ? m_fromRot * q : q * m_fromRot;
					if (m_local) tr.localRotation = r; else tr.rotation = r;
				}
				else if (m_local) tr.localRotation = Quaternion.Euler(V(v));
				else tr.rotation = Quaternion.Euler(V(v));
				break;
			case "color":
				Color c = new Color(v[0], v[1], v[2], v[3]);
				UIWidget w = GetComponent<UIWidget>();
				if (w != null) w.color = c;
				else if (renderer != null) renderer.material.color = c;
				break;
			case "value":
				sent = m_valueType == typeof(Color) ? new Color(v[0], v[1], v[2], v[3])
					: m_valueType == typeof(Vector3) ? V(v) : (object)v[0];
				break;
		}
		SendTo(gameObject, m_args["onupdatetarget"], m_args["onupdate"] as string, sent);
	}

	Color GetColor()
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) return w.color;
		return renderer != null ? renderer.material.color : Color.white;
	}

	static void SendTo(GameObject self, object target, string method, object value)
	{
		if (string.IsNullOrEmpty(method)) return;
		GameObject go = target as GameObject ?? self;
		if (go != null) go.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}

	static float[] A(object o)
	{
		if (o is Vector3 v) return new float[] { v.x, v.y, v.z };
		if (o is Color c) return new float[] { c.r, c.g, c.b, c.a };
		return new float[] { F(o) };
	}

	static Vector3 V(float[] v) => new Vector3(v[0], v[1], v[2]);

	// ---- Easing: fraction of the way at progress t (0..1), exactly 0 and 1 at the ends ----

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.spring:
				return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
			case EaseType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
			case EaseType.easeOutExpo: return 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeOutBack:
				const float s = 1.70158f;
				float u = t - 1f;
				return u * u * ((s + 1f) * u + s) + 1f;
			default: return t;
		}
	}

	float Ease(float t) => t <= 0f ? 0f : t >= 1f ? 1f : Ease(m_ease, t);
}
