using UnityEngine;

public class RepositionViewPortCamera : MonoBehaviour {
	
	/// <summary>
	/// x = aspect × 720 / 2, so a 1280×720 screen gives 640.
	/// </summary>
	void Start () {
		//Update the position to the correct position
		this.gameObject.transform.localPosition = new Vector3((float)Screen.width/(float)Screen.height * 720f / 2f, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
	}
}
