/*
 * On activation starts the theme music and loads the scene named by MenuScene.
 */
using UnityEngine;

public class SplashLoadView : GameView
{	
	public string MenuScene;
	
	public override void ActivateView() {
		base.ActivateView();
		AudioController.PlayMusic("Theme");
		Application.LoadLevel(MenuScene);
	}
	
	public override void DeactivateView() {
		base.DeactivateView();
	}
}
