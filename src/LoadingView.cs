/*
 * Hides the ad banner whenever the loading view becomes active.
 */
using UnityEngine;

public class LoadingView : GameView 
{
	public override void ActivateView()
	{
		base.ActivateView();

		Advertisement.Instance.DestroyBanner();
	}

	public override void DeactivateView()
	{
		base.DeactivateView();
	}
}
