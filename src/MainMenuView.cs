/*
 * Main menu view that keeps the ad banner up and shows the 24-hour countdown from Controller24h.
 * Update creates the bottom-left banner again whenever none is showing, and it shows, colours or
 * hides the timer frame. ActivateView animates the title in and hides the shop button once the
 * first shop item is unlocked. The Android back button opens a quit confirmation, and its yes
 * handler quits after a 0.1 s coroutine delay.
 */
using UnityEngine;
using System;
using System.Collections;

public class MainMenuView : GameView 
{
    #region Properties
    
    public GameView LoadingView;
    
    public GameObject Title;
    
    public GameObject ShopButton;
    
    public GameObject ButtonPlay;
    
    public Color RedColor;
    
    public GameObject Frame;
    public GameObject TimeFrame;
    
    public GameObject Camada2;
    
    public UILabel TimeLeft;
    
    #endregion
	
	#region MainMethods

    private void Update()
    {
        // Advertising
        if(!Advertisement.Instance.IsShowingAd)
        {
            Advertisement.Instance.CreateBanner(Advertisement.eBANNER_POSITION.BOTTOM_LEFT);
        }
        
        // Check timer
        if(Controller24h.Instance.Is24Active)
        {
            TimeFrame.SetActiveRecursively(true);
            
            TimeLeft.text = Controller24h.Instance.TimeLeftFormated;
            
            // Below 11 seconds, the frame and the text take RedColor; a negative remainder is
            // shown as 00:00:00.
            if(Controller24h.Instance.TimeLeft < new TimeSpan(0, 0, 11))
            {
                Frame.GetComponent<UISlicedSprite>().color = RedColor;
                TimeLeft.color = RedColor;
            }
            if(Controller24h.Instance.TimeLeft < new TimeSpan(0,0,0))
            {
                TimeLeft.text="00:00:00";
            }
        }
        else 
        {
            TimeLeft.text = string.Empty;
            
            TimeFrame.SetActiveRecursively(false);
        }
    }
    
    public override void ActivateView() 
    {
        base.ActivateView();
        
        // MoveFrom starts the title at y = 1 and springs it back to its placed position over one
        // second.
        iTween.MoveFrom(Title, iTween.Hash("time", 1.0f, "y", 1, "easetype", iTween.EaseType.spring));

        Advertisement.Instance.CreateBanner(Advertisement.eBANNER_POSITION.BOTTOM_LEFT);

        if (Shop.Instance.ListItems[0].Unlocked)
            this.ShopButton.SetActiveRecursively(false);
        
        Camada2.GetComponent<Rotate>().RotateCamada();
	}
	
	public override void DeactivateView()
	{
		base.DeactivateView();
	}
    
    public override void AndroidBackButton()
    {
        base.AndroidBackButton();
        Popup.Instance.CreateConfirmationPopup(Localization.instance.Get("Quit"), Localization.instance.Get("CloseTheApplication"));
        // LoadBeforeQuit runs when yes is clicked in the confirmation popup.
        Popup.Instance.OnButtonYesClick_ConfirmationPopup += LoadBeforeQuit;
    }
    
    public void LoadBeforeQuit()
    {
        // Quitting goes through the coroutine, so it happens 0.1 s after the click.
        StartCoroutine("WaitToQuit");
    }
    
    public IEnumerator WaitToQuit()
    {
        yield return new WaitForSeconds(0.1f);
        Application.Quit();
    }
    
    
    // Open apps stores
        
    public void OpenAppStore()
    {
        // Opens a store page in a new browser window through the hosting page's window.open;
        // ExternalCall reaches only a page that hosts a web player build.
        Application.ExternalCall("window.open", "https://itunes.apple.com/us/app/december-21st/idAPP_STORE_ID?mt=8", "_blank");
    }
    
    public void OpenGooglePlayStore()
    {
        Application.ExternalCall("window.open", "https://play.google.com/store/apps/details?id=GOOGLE_PLAY_APP_ID&hl=en", "_blank");
    }	
	#endregion
}
