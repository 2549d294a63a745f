using UnityEngine;

/// <summary>
/// Options screen: hides the controls popup on entry and shows the bottom-left banner.
/// </summary>
public class OptionsView : GameView 
{
    #region Properties
    
    public GameView PreviousView;

    #endregion
	
	#region MainMethods
	
    public override void ActivateView() 
    {
        base.ActivateView();

        // Find returns only active objects; this throws if the popup is already inactive.
        GameObject.Find("Controls Popup Menu").SetActive(false);
        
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
