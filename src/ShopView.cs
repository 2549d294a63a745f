/*
 * A view whose only behaviour beyond GameView is sending the Android back button to PreviousView.
 */
using UnityEngine;

public class ShopView : GameView
{
	public GameView PreviousView = new GameView();
	
	public override void ActivateView() {
		base.ActivateView();
	}
	
	public override void DeactivateView() {
		base.DeactivateView();
	}
	
	public override void AndroidBackButton() {
		base.AndroidBackButton();
		NavigationController.Instance.ChangeView(PreviousView);
	}
}
