/*
 * Adds to GameView's activation behaviour only a back-button route to PreviousView.
 */
using UnityEngine;

public class GameCenterView : GameView 
{
    #region Properties
    
    public GameView PreviousView;

    #endregion
	
	#region MainMethods
	
    public override void ActivateView() 
    {
		base.ActivateView();
	}
	
	public override void DeactivateView()
	{
		base.DeactivateView();
	}
	
	public override void AndroidBackButton()
	{
	    base.AndroidBackButton();
	    NavigationController.Instance.ChangeView(PreviousView);
	}
	
	#endregion
}
