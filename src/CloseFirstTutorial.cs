/*
 * On click, tells the FirstTutorial on the tutorial camera that the tutorial is done.
 */
using UnityEngine;

public class CloseFirstTutorial : MonoBehaviour {
	
	public void OnClick()
	{
		GameObject.FindGameObjectWithTag("TutorialCam").GetComponent<FirstTutorial>().IsDone();
	}
}
