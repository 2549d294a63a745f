/*
 * Each frame this object is away from MoveToObject, starts an iTween move named "sceneView" toward
 * it. When the tween completes, it sets FromInGame and loads the main menu scene.
 */
using UnityEngine;

public class MovementCameraView : MonoBehaviour {

	public GameObject MoveToObject;
	
	public float MovementTime;
	
	void Update () {
		if(transform.position != MoveToObject.transform.position)
			iTween.MoveTo(gameObject, iTween.Hash("name", "sceneView", "position", MoveToObject.transform.position, "speed", this.MovementTime, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "LoadScene", "oncompletetarget", this.gameObject));
	}
	
	private void LoadScene(){
		Level.Instance.FromInGame = true;
		Application.LoadLevel("MainMenu Landscape");	
	}
}
