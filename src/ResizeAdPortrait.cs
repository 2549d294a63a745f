/*
 * Scales to the screen width in 1024-high units: a 768x1024 screen gives (768, 120, 1).
 */
using UnityEngine;

public class ResizeAdPortrait : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float resize = 1024 / ((float)Screen.height);
		transform.localScale = new Vector3(Screen.width * resize, Screen.width * 0.15625f * resize, 1);
	}
	
}
