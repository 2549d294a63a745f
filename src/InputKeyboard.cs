/*
 * Each frame, reads the arrow keys and WASD to move this object's player and reads Z to undo a
 * step, ignoring all of them while help runs.
 */
using UnityEngine;

public class InputKeyboard : MonoBehaviour{
	
	public void Update(){
		
		// These are separate ifs, so keys pressed in the same frame each trigger a move, in the
		// order right, up, left, down, then undo.
		if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown (KeyCode.D)) {
			if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
				this.GetComponent<PlayerController>().MoveRight();
		}
        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.W)) {
			if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
				this.GetComponent<PlayerController>().MoveUp();
		}
        if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown (KeyCode.A)) {
			if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
            	this.GetComponent<PlayerController>().MoveLeft();
		}
        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown (KeyCode.S)) {
			if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
            	this.GetComponent<PlayerController>().MoveDown();
		}
        if (Input.GetKeyDown(KeyCode.Z)) {
			if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
            	this.GetComponent<PlayerController>().UndoStep();
		}
	}
}
