/*
 * Stretches the object's x scale to the screen's aspect ratio times 720; for example, 1280x720
 * gives 1280.
 */
using UnityEngine;

public class ResizeViewPortShop : MonoBehaviour {
	
	void Start () {
		this.gameObject.transform.localScale = new Vector3((float)Screen.width/(float)Screen.height * 720f, this.gameObject.transform.localScale.y, this.gameObject.transform.localScale.z);
	}
}
