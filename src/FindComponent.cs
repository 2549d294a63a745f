using UnityEngine;

public class FindComponent : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Logs the name of every active BoxCollider in the loaded scenes, once.
		foreach (BoxCollider g in Object.FindObjectsOfType (typeof(BoxCollider)) as BoxCollider[]) {
			Debug.Log(g.name);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
