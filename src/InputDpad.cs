/*
 * Provides four public methods, one per direction, that move the object tagged Player unless
 * GameController reports that help is running. Each call looks up both objects by name or tag.
 */
using UnityEngine;

public class InputDpad : MonoBehaviour {

	public void MoveLeft() {
		// Moves made during automatic solving are dropped, not queued.
		if(GameObject.Find ("GameController").GetComponent<GameController>().isHelping == false)
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().MoveLeft();
	}
	
	public void MoveRight() {
		if(GameObject.Find ("GameController").GetComponent<GameController>().isHelping == false)
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().MoveRight();
	}
	
	public void MoveUp() {
		if(GameObject.Find ("GameController").GetComponent<GameController>().isHelping == false)
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().MoveUp();
	}
	
	public void MoveDown() {
		if(GameObject.Find ("GameController").GetComponent<GameController>().isHelping == false)
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().MoveDown();
	}
}
