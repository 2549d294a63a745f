// Stand-in for UnityEngine's built-in components and assets (no renderer, sound device or Game
// Center here): Renderer and Material keep colours, Camera maps screen and world points, Animation
// keeps which clips play and for how long, AudioSource keeps its volume, GUI.Button answers the
// host's click, Social records and logs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material
	{
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();

		public Material() { }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string propertyName) { return m_colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
		public void SetColor(string propertyName, Color color) { m_colors[propertyName] = color; }
	}

	public class Renderer : Component
	{
		Material m_material;
		public bool enabled = true;
		public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	public class Texture : Object { }

	public class TextAsset : Object
	{
		public string text = "";
		public TextAsset(string text) { this.text = text; }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Host.LiveObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			float vx = (p.x / Screen.width - rect.x) / rect.width * 2 - 1;
			float vy = (p.y / Screen.height - rect.y) / rect.height * 2 - 1;
			Transform t = transform;
			if (orthographic)
				return new Ray(t.position + t.right * (vx * orthographicSize * aspect) + t.up * (vy * orthographicSize), t.forward);
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Ray(t.position, t.forward + t.right * (vx * tan * aspect) + t.up * (vy * tan));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = transform.InverseTransformDirection(p - transform.position);
			float vx, vy;
			if (orthographic) { vx = local.x / (orthographicSize * aspect); vy = local.y / orthographicSize; }
			else
			{
				float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				vx = local.x / (local.z * tan * aspect);
				vy = local.y / (local.z * tan);
			}
			return new Vector3((rect.x + (vx + 1) / 2 * rect.width) * Screen.width, (rect.y + (vy + 1) / 2 * rect.height) * Screen.height, local.z);
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode = WrapMode.Once;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
		public float length;
		public WrapMode wrapMode;
		public bool enabled;
	}

	/// <summary>Keeps its clips' states; a played clip runs for its length at its speed, a looping one
	/// until it is stopped.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> m_states = new List<AnimationState>();

		public AnimationState this[string name] { get { return m_states.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return m_states.ToList().GetEnumerator(); }
		public void AddClip(AnimationClip clip, string newName)
		{
			m_states.RemoveAll(s => s.name == newName);
			m_states.Add(new AnimationState { name = newName, length = clip.length, wrapMode = clip.wrapMode });
		}

		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) { Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState s in m_states) s.enabled = false;
			state.enabled = true;
			state.time = 0;
			return true;
		}
		/// <summary>
		/// CrossFade starts the clip at once with no blend in this stub, unlike Unity, which fades
		/// it in over a short time.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		void Update()
		{
			foreach (AnimationState s in m_states.Where(s => s.enabled))
			{
				s.time += Time.deltaTime * s.speed;
				if (s.time >= s.length && (s.wrapMode == WrapMode.Once || s.wrapMode == WrapMode.Default)) s.enabled = false;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying never turns false in this stub and no clip is heard, unlike Unity, where it
		/// goes false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public static class GUI
	{
		/// <summary>True in the frame the host's click lands in the rect (GUI space: y from the top).</summary>
		public static bool Button(Rect position, Texture image) { return Clicked(position); }
		static bool Clicked(Rect r)
		{
			return Input.GetMouseButtonDown(0) && r.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	/// <summary>No Game Center here: scores are recorded and logged, the screens are logged.</summary>
	public static class Social
	{
		public static readonly List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			ReportedScores.Add(new KeyValuePair<string, long>(board, score));
			Debug.Log("Social.ReportScore " + board + " " + score);
			// The callback always gets true in this stub, while Unity passes false when the report
			// fails.
			callback?.Invoke(true);
		}
		/// <summary>
		/// The Game Center screens are only logged here; Unity opens them.
		/// </summary>
		public static void ShowAchievementsUI() { Debug.Log("Social.ShowAchievementsUI"); }
		public static void ShowLeaderboardUI() { Debug.Log("Social.ShowLeaderboardUI"); }
	}
}
