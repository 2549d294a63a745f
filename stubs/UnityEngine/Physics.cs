// Stand-in for UnityEngine's physics (no physics engine here): box colliders as boxes at their
// transforms, rays against them, and trigger enter/exit checked on each fixed step.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>
		/// Any collider other than BoxCollider is a single point at its transform's position here,
		/// while Unity gives each collider type its own shape.
		/// </summary>
		internal virtual void Box(out Vector3 min, out Vector3 max) { min = max = transform.position; }
		internal bool Live { get { return enabled && !m_destroyed && gameObject.activeInHierarchy && !gameObject.m_prefab; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// <summary>The axis-aligned box around the rotated, scaled collider.</summary>
		internal override void Box(out Vector3 min, out Vector3 max)
		{
			// Rays and trigger overlaps use this axis-aligned box around the rotated collider, so
			// they can touch its empty corners, where Unity tests the rotated box itself.
			Vector3 c = transform.TransformPoint(center);
			Vector3 e = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			Quaternion r = transform.rotation;
			Vector3 ax = r * new Vector3(e.x, 0, 0), ay = r * new Vector3(0, e.y, 0), az = r * new Vector3(0, 0, e.z);
			var ext = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y), Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
			min = c - ext;
			max = c + ext;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		static readonly HashSet<KeyValuePair<Collider, Collider>> s_touching = new HashSet<KeyValuePair<Collider, Collider>>();
		const float Skin = 0.01f;

		static IEnumerable<Collider> Colliders()
		{
			return Host.LiveObjects().SelectMany(g => g.m_components).OfType<Collider>().Where(c => c.Live);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			RaycastHit[] hits = Cast(ray.origin, ray.direction, distance, layerMask);
			hitInfo = hits.FirstOrDefault();
			return hits.Length > 0;
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return Cast(origin, direction, distance, DefaultRaycastLayers); }

		/// <summary>Hits nearest first; a ray that starts inside a collider does not hit it.</summary>
		static RaycastHit[] Cast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			Vector3 d = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.Box(out Vector3 min, out Vector3 max);
				if (Enter(origin, d, min, max, out float t) && t <= distance)
					hits.Add(new RaycastHit { collider = c, distance = t, point = origin + d * t });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tEnter)
		{
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			tEnter = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return false;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tMin = Mathf.Max(tMin, t1);
				tMax = Mathf.Min(tMax, t2);
			}
			tEnter = tMin;
			return tMin <= tMax && tMin >= 0;
		}

		static bool Overlap(Collider a, Collider b)
		{
			a.Box(out Vector3 amin, out Vector3 amax);
			b.Box(out Vector3 bmin, out Vector3 bmax);
			return amin.x < bmax.x - Skin && bmin.x < amax.x - Skin && amin.y < bmax.y - Skin && bmin.y < amax.y - Skin && amin.z < bmax.z - Skin && bmin.z < amax.z - Skin;
		}

		/// <summary>One fixed step: OnTriggerEnter/OnTriggerExit go to both objects of a pair with a trigger.</summary>
		internal static void Step()
		{
			// Trigger messages here need no Rigidbody on either object and no OnTriggerStay is
			// ever sent, while Unity needs a Rigidbody in the pair and sends OnTriggerStay on each
			// step.
			List<Collider> all = Colliders().ToList();
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j]))
						now.Add(new KeyValuePair<Collider, Collider>(all[i], all[j]));
			foreach (var gone in s_touching.Where(p => !now.Contains(p)).ToList())
			{
				s_touching.Remove(gone);
				Send(gone, "OnTriggerExit");
			}
			foreach (var pair in now.Where(p => !s_touching.Contains(p)).ToList())
			{
				s_touching.Add(pair);
				Send(pair, "OnTriggerEnter");
			}
		}

		static void Send(KeyValuePair<Collider, Collider> pair, string message)
		{
			if (pair.Key.gameObject.activeInHierarchy) pair.Key.gameObject.SendMessage(message, pair.Value, SendMessageOptions.DontRequireReceiver);
			if (pair.Value.gameObject.activeInHierarchy) pair.Value.gameObject.SendMessage(message, pair.Key, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Reset() { s_touching.Clear(); }
	}
}
