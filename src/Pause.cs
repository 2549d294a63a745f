/*
 * Opens the pause view on click, except while help runs or after the level is cleared; the view
 * defaults to the one on "Camera - Pause".
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public GameView PauseView;
	
	void Start(){
		if(this.PauseView == null)
			this.PauseView = GameObject.Find("Camera - Pause").GetComponent<PauseView>();
	}
	
	void OnClick () {
		if(!GameObject.Find("GameController").GetComponent<GameController>().isHelping && GameObject.Find("GameController").GetComponent<GameController>().GameStatus != GameController.GAME_STATUS.LEVEL_CLEARED)
		NavigationController.Instance.ChangeView(this.PauseView);	
	}
	
}
