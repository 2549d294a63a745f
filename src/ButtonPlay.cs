/*
 * On click, sets normal game mode and switches to the level-select view.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour {
	
	public GameView SelectLevel;
	
	public GameView Story;
	
	
	void OnClick () {
		Level.Instance.GameMode=Level.eGAME_MODE.NORMAL;
		NavigationController.Instance.ChangeView(this.SelectLevel);
	}
}
