// Stand-in for the audio toolkit's ObjectPoolController: Instantiate reuses the first-made inactive
// copy of the same prefab that Destroy returned to the pool (reactivated and moved), else
// instantiates a new one; Destroy deactivates a pooled copy (kept where it is) and destroys anything
// else. Host.Reset empties it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ObjectPoolController
{
	// Each copy made here and the prefab it came from, in the order they were made.
	static readonly List<KeyValuePair<GameObject, GameObject>> s_copies = new List<KeyValuePair<GameObject, GameObject>>();

	static ObjectPoolController() { Host.Resetting += s_copies.Clear; }

	public static GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		s_copies.RemoveAll(e => e.Key == null);
		foreach (KeyValuePair<GameObject, GameObject> e in s_copies)
		{
			if (!ReferenceEquals(e.Value, prefab) || e.Key.activeSelf) continue;
			GameObject c = e.Key;
			c.transform.position = position;
			c.transform.rotation = rotation;
			c.SetActive(true);
			return c;
		}
		GameObject copy = (GameObject)Object.Instantiate(prefab, position, rotation);
		s_copies.Add(new KeyValuePair<GameObject, GameObject>(copy, prefab));
		return copy;
	}

	public static void Destroy(GameObject obj)
	{
		if (obj == null) return;
		if (s_copies.Any(e => ReferenceEquals(e.Key, obj))) obj.SetActive(false);
		else Object.Destroy(obj);
	}
}
