/*
 * On activation jumps straight to LoadingView once Statistics reports more than one launch;
 * otherwise the view stays up.
 */
using UnityEngine;

public class SplashLanguageView : GameView
{	
	public GameView LoadingView = new GameView();
	
	public override void ActivateView()
	{
		base.ActivateView();
		if(Statistics.Instance.LaunchCount > 1)
		{
			NavigationController.Instance.ChangeView(this.LoadingView);
		}
	}
	
	public override void DeactivateView()
	{
		base.DeactivateView();
	}
	
}
