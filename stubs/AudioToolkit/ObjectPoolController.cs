// Stand-in for the audio toolkit's ObjectPoolController: Instantiate reuses an inactive copy of the
// same prefab that Destroy returned to the pool (reactivated and moved), else instantiates a new one;
// Destroy deactivates a pooled copy (kept where it is) and destroys anything else. Host.Reset empties it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ObjectPoolController
{
	// Each copy made here and the prefab it came from.
	static readonly Dictionary<GameObject, GameObject> s_prefabOf = new Dictionary<GameObject, GameObject>(ReferenceEqualityComparer.Instance);

	static ObjectPoolController() { Host.Resetting += s_prefabOf.Clear; }

	public static GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		foreach (GameObject dead in s_prefabOf.Keys.Where(c => c == null).ToList()) s_prefabOf.Remove(dead);
		foreach (KeyValuePair<GameObject, GameObject> e in s_prefabOf)
		{
			if (!ReferenceEquals(e.Value, prefab) || e.Key.activeSelf) continue;
			GameObject c = e.Key;
			c.transform.position = position;
			c.transform.rotation = rotation;
			c.SetActive(true);
			return c;
		}
		GameObject copy = (GameObject)Object.Instantiate(prefab, position, rotation);
		s_prefabOf[copy] = prefab;
		return copy;
	}

	public static void Destroy(GameObject obj)
	{
		if (obj == null) return;
		if (s_prefabOf.ContainsKey(obj)) obj.SetActive(false);
		else Object.Destroy(obj);
	}
}
