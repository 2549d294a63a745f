/*
 * On click, moves the Player-tagged object right unless help is running.
 */
using UnityEngine;

public class MoveRight : MonoBehaviour {
	public void OnClick () {
		if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().MoveRight ();
	}
}
