/*
 * On click, undoes the player's last step unless help is running; the Player object is found once,
 * in Awake.
 */
using UnityEngine;

public class UndoStep : MonoBehaviour {

	private GameObject Player;
	
	void Awake () {
		Player = GameObject.Find ("Player");
	}
	
	void OnClick () {
		if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
			Player.GetComponent<PlayerController>().UndoStep ();
	
	}
}
