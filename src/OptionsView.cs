/*
 * Options view that hides the controls popup when it is found, shows the bottom-left banner on
 * activation, and returns to PreviousView on the Android back button.
 */
using UnityEngine;

public class OptionsView : GameView 
{
    #region Properties
    
    public GameView PreviousView;

    #endregion
	
	#region MainMethods
	
    public override void ActivateView() 
    {
        base.ActivateView();

        // Find returns only active objects, so the popup is found on the first visit alone.
        GameObject goControlsPopup = GameObject.Find("Controls Popup Menu");
        if (goControlsPopup != null)
            goControlsPopup.SetActive(false);
        
        // The banner is requested again on every activation.
        Advertisement.Instance.CreateBanner(Advertisement.eBANNER_POSITION.BOTTOM_LEFT);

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
