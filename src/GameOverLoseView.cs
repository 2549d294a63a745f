/*
 * Sets up the losing game-over screen: pausing is blocked, the ad banner removed, and the house-ad
 * banner shown only when the preference keyed by the first shop item's ID is 1.
 */
using UnityEngine;

public class GameOverLoseView : GameView {


	public URLButton HouseAdBanner;
	public GoToMenu GoToMenu;
	public GameView LoadingView;

	public override void ActivateView() {
		base.ActivateView();
		EventController.Instance.CanPause = false;
		
		Advertisement.Instance.DestroyBanner();
		
		if(PlayerPrefs.GetInt(Shop.Instance.ListItems[0].ID.ToString(),0) == 1) {
			HouseAds.Instance.UpdateBanner(HouseAdBanner);
		}
	}
	
	public override void DeactivateView() {
		base.DeactivateView();
	}
	
	public override void AndroidBackButton() {
		base.AndroidBackButton();
		
		NavigationController.Instance.ChangeView(LoadingView);
		GoToMenu.OnClick();
	}
}
