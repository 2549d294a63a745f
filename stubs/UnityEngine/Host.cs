// The host's side of the UnityEngine stand-in (not Unity API): what the engine itself does around
// the scripts. It keeps the world, runs frames (Start, FixedUpdate and triggers, Update, Invoke,
// coroutines, LateUpdate, OnGUI, then destruction and scene loads), feeds input for the next
// frame, names the PlayerPrefs file and holds the builder of each scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Object> s_toDestroy = new List<Object>();
		static readonly List<KeyValuePair<float, Object>> s_destroyLater = new List<KeyValuePair<float, Object>>();
		static readonly List<Invocation> s_invokes = new List<Invocation>();
		static readonly Dictionary<int, KeyValuePair<string, Action>> s_scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo[]> s_methods = new Dictionary<string, MethodInfo[]>();
		static int s_building;
		static float s_fixedAccumulator;
		internal static object s_pendingLoad;
		internal static AsyncOperation s_pendingAsync;

		/// <summary>Receives logs, external calls and exceptions; prints them by default.</summary>
		public static Action<string> Output = Console.WriteLine;
		/// <summary>Raised by Reset so that other stand-ins can clear their own state.</summary>
		public static event Action Resetting;
		public static bool InternetReachable = true;
		public static bool QuitRequested;

		class Invocation
		{
			public MonoBehaviour Owner;
			public string Method;
			public float At;
			public float Repeat;
		}

		/// <summary>Wipes the world, time, input, prefs, layers and the scene registry, and seeds
		/// Random the same way each time.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_objects) { go.m_destroyed = true; foreach (Component c in go.m_components) c.m_destroyed = true; }
			s_objects = new List<GameObject>();
			s_toDestroy.Clear();
			s_destroyLater.Clear();
			s_invokes.Clear();
			s_scenes.Clear();
			s_building = 0;
			s_fixedAccumulator = 0;
			s_pendingLoad = null;
			s_pendingAsync = null;
			QuitRequested = false;
			InternetReachable = true;
			Random.seed = 0;
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			PlayerPrefs.Reset();
			LayerMask.Reset();
			Physics.Reset();
			Social.ReportedScores.Clear();
			Application.loadedLevel = -1;
			Resetting?.Invoke();
		}

		public static string PrefsFile { get { return PlayerPrefs.s_file; } set { PlayerPrefs.Load(value); } }

		public static void RegisterScene(int index, string name, Action build) { s_scenes[index] = new KeyValuePair<string, Action>(name, build); }

		/// <summary>Builds objects as a scene does: Awake and OnEnable run once build returns, so
		/// the fields it wires are set by then.</summary>
		public static void Build(Action build)
		{
			s_building++;
			try { build(); }
			finally { s_building--; }
			if (s_building == 0) foreach (GameObject go in s_objects.ToArray()) Refresh(go);
		}

		/// <summary>Loads a scene at once: every root object not kept by DontDestroyOnLoad is
		/// destroyed and the scene's builder runs. A builder makes its objects inside Build, and
		/// reads what it needs from the game's singletons before that.</summary>
		public static void LoadScene(object scene)
		{
			// A name that no scene has makes FirstOrDefault give a pair whose key is 0, so in this
			// stub an unknown name loads scene 0 when one is registered there. Unity instead
			// reports that the level cannot be loaded.
			int index = scene is int i ? i : s_scenes.FirstOrDefault(s => s.Value.Key == (string)scene).Key;
			if (!s_scenes.TryGetValue(index, out var entry)) { Debug.LogError("Level '" + scene + "' couldn't be loaded because it has not been added to the build settings."); return; }
			foreach (GameObject go in s_objects.ToArray())
				if (ReferenceEquals(go.transform.parent, null) && !go.m_keepOnLoad && !go.m_prefab) DestroyNow(go);
			Application.loadedLevel = index;
			entry.Value();
		}

		/// <summary>Marks a built object as a prefab: out of the world, cloned by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.m_prefab = true;
			return go;
		}

		public static void PressKey(KeyCode key) { Input.s_nextKeys.Add(key); }
		public static void MouseDown(Vector3 screenPosition) { Input.s_nextMouse = screenPosition; Input.s_nextDown = true; }
		public static void MouseUp(Vector3 screenPosition) { Input.s_nextMouse = screenPosition; Input.s_nextUp = true; }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		/// <summary>Application pause or resume, sent to every active script.</summary>
		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		public static void Frame(float dt = 1f / 60f)
		{
			Time.frameCount++;
			Time.realtimeSinceStartup += dt;
			Time.time += dt;
			Input.NextFrame();
			s_fixedAccumulator += dt;
			while (s_fixedAccumulator >= Time.fixedDeltaTime - 1e-5f)
			{
				s_fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				CallStarts();
				Broadcast("FixedUpdate", null);
				Physics.Step();
			}
			Time.deltaTime = dt;
			CallStarts();
			Broadcast("Update", null);
			RunInvokes();
			RunCoroutines();
			Broadcast("LateUpdate", null);
			// Unity calls OnGUI once for each GUI event, usually several times a frame; this stub
			// calls it once per frame.
			Broadcast("OnGUI", null);
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (var later in s_destroyLater.Where(l => l.Key <= Time.time).ToList()) { s_destroyLater.Remove(later); Destroy(later.Value); }
			while (s_toDestroy.Count > 0)
			{
				Object o = s_toDestroy[0];
				s_toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (s_pendingLoad != null)
			{
				object scene = s_pendingLoad;
				AsyncOperation op = s_pendingAsync;
				s_pendingLoad = null;
				s_pendingAsync = null;
				LoadScene(scene);
				if (op != null) op.isDone = true;
			}
		}

		internal static void Register(GameObject go) { s_objects.Add(go); }
		public static IEnumerable<GameObject> LiveObjects() { return s_objects.Where(g => !g.m_destroyed && !g.m_prefab); }

		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_destroyed || obj.m_pendingDestroy) return;
			obj.m_pendingDestroy = true;
			s_toDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_destroyed) return;
			if (obj is Component comp && !(obj is Transform))
			{
				if (comp is Behaviour b && b.m_onEnabled) { b.m_onEnabled = false; Call(b, "OnDisable", null, false); }
				if (comp is Behaviour b2 && b2.m_awoken) Call(b2, "OnDestroy", null, false);
				comp.m_destroyed = true;
				comp.gameObject.m_components.Remove(comp);
				if (comp is MonoBehaviour mb) mb.StopAllCoroutines();
				return;
			}
			GameObject go = obj as GameObject ?? ((Transform)obj).gameObject;
			foreach (Transform child in go.transform.m_children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.m_components.ToArray())
			{
				if (c is Behaviour b && b.m_onEnabled) { b.m_onEnabled = false; Call(b, "OnDisable", null, false); }
				if (c is Behaviour b2 && b2.m_awoken) Call(b2, "OnDestroy", null, false);
				if (c is MonoBehaviour mb) mb.StopAllCoroutines();
				c.m_destroyed = true;
			}
			go.m_destroyed = true;
			if (!ReferenceEquals(go.transform.m_parent, null)) go.transform.m_parent.m_children.Remove(go.transform);
			s_objects.Remove(go);
		}

		/// <summary>Brings an object's behaviours in line with its active flag: Awake once it is
		/// active, OnEnable/OnDisable as it starts or stops running, coroutines stopped when off.</summary>
		internal static void Refresh(GameObject go)
		{
			if (s_building > 0 || go.m_prefab || go.m_destroyed) return;
			foreach (Component c in go.m_components.ToArray())
			{
				if (!(c is Behaviour b) || b.m_destroyed) continue;
				if (!go.m_active) { if (b is MonoBehaviour mb) mb.StopAllCoroutines(); }
				else if (!b.m_awoken) { b.m_awoken = true; Call(b, "Awake", null, false); }
				bool run = b.enabled && go.m_active && !b.m_destroyed;
				if (run && !b.m_onEnabled) { b.m_onEnabled = true; Call(b, "OnEnable", null, false); }
				else if (!run && b.m_onEnabled) { b.m_onEnabled = false; Call(b, "OnDisable", null, false); }
			}
		}

		static IEnumerable<Behaviour> Running()
		{
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && go.m_active && !go.m_prefab)
					foreach (Component c in go.m_components.ToArray())
						if (c is Behaviour b && b.Running) yield return b;
		}

		static void CallStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (Behaviour b in Running().Where(b => !b.m_started && b.m_awoken).ToList())
				{
					if (b.m_started || !b.Running) continue;
					b.m_started = true;
					any = true;
					Call(b, "Start", null, false);
				}
			}
		}

		internal static void Broadcast(string message, object value)
		{
			foreach (Behaviour b in Running().ToList())
				if (b.Running && b.m_started) Call(b, message, value, false);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			s_invokes.Add(new Invocation { Owner = owner, Method = method, At = Time.time + time, Repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_invokes.RemoveAll(i => i.Owner == owner && (method == null || i.Method == method));
		}
		internal static bool IsInvoking(MonoBehaviour owner, string method) { return s_invokes.Any(i => i.Owner == owner && i.Method == method); }

		static void RunInvokes()
		{
			foreach (Invocation inv in s_invokes.Where(i => i.At <= Time.time + 1e-5f).OrderBy(i => i.At).ToList())
			{
				if (!s_invokes.Contains(inv)) continue;
				if (inv.Repeat > 0) inv.At += inv.Repeat; else s_invokes.Remove(inv);
				if (inv.Owner == null) { s_invokes.Remove(inv); continue; }
				if (!Call(inv.Owner, inv.Method, null, false))
					Debug.LogError("Trying to Invoke method: " + inv.Owner.GetType().Name + "." + inv.Method + " couldn't be called.");
			}
		}

		static void RunCoroutines()
		{
			foreach (Behaviour b in Running().ToList())
			{
				if (!(b is MonoBehaviour mb)) continue;
				foreach (Coroutine c in mb.m_coroutines.ToList())
				{
					if (!c.m_done && mb.m_coroutines.Contains(c) && c.Ready()) c.Step();
					if (c.m_done) mb.m_coroutines.Remove(c);
				}
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			MethodInfo[] all = Methods(type, name);
			if (value != null)
			{
				MethodInfo one = all.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
				if (one != null) return one;
			}
			return all.FirstOrDefault(m => m.GetParameters().Length == 0)
				?? all.FirstOrDefault(m => m.GetParameters().Length == 1 && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			if (!s_methods.TryGetValue(key, out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
				s_methods[key] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>Calls a message by name as Unity does; false when the behaviour has no such method.
		/// An exception is logged and the frame goes on.</summary>
		internal static bool Call(Component target, string name, object value, bool sendValue)
		{
			MethodInfo m = FindMethod(target.GetType(), name, value);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine && target is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
					mb.Begin(routine);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		internal static void LogException(Exception e) { Output(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		/// <summary>Unity's serializer: public lists, arrays and [Serializable] class fields get an
		/// empty value and public strings "".</summary>
		internal static void ApplySerializerDefaults(object target)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsInitOnly || f.GetValue(target) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(target, "");
					else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
					else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null)
					{
						object value = Activator.CreateInstance(ft);
						f.SetValue(target, value);
						ApplySerializerDefaults(value);
					}
				}
		}

		/// <summary>Instantiate: copies an object and its children; references inside the copied
		/// hierarchy point at the copies, lists and arrays are copied as Unity's serializer does.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform))
					foreach (FieldInfo f in Fields(from.GetType()))
						f.SetValue(pair.Value, Remap(f.GetValue(from), map));
			foreach (Transform t in copy.GetComponentsInChildren<Transform>(true)) Refresh(t.gameObject);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			go.m_active = source.m_active;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.m_parent = parent;
			if (parent != null) parent.m_children.Add(go.transform);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.m_components.Where(c => !(c is Transform)))
			{
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_gameObject = go;
				if (c is Behaviour b) ((Behaviour)nc).m_enabled = b.enabled;
				go.m_components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in source.transform.m_children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) yield return f;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Array array && !(value is string))
			{
				Array a = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) a.SetValue(Remap(array.GetValue(i), map), i);
				return a;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) l.Add(Remap(item, map));
				return l;
			}
			return value;
		}
	}
}
