/*
 * Sets up the in-game HUD each time play starts. Awake looks up the anchors, the shop and undo
 * buttons and the timer frame by scene name, and falls back to a scene lookup for the pause view.
 * Start hides the shop buttons and both D-pads. ActivateView enables the HUD again, starts the
 * timer and sets the GameController to IN_GAME. It also shows the D-pad and ad banner that match
 * the saved Controls setting, plays the ambient music, fills the best-score label and subscribes
 * Pause to the pause event, which DeactivateView removes. A short delayed CheckHelp hides the HUD
 * again while the game is helping.
 */
using UnityEngine;

public class InGameView : GameView 
{
    #region Properties
	
	/// <summary>
	/// Looked up by name in Awake. GameObject.Find returns only active objects, so any of these
	/// that is inactive at that moment stays null.
	/// </summary>
	private GameObject RightShopButton;
    private GameObject LeftShopButton;
    private GameObject AnchorTopLeft;
    private GameObject AnchorCenter;
    private GameObject AnchorBottomRight;
    private GameObject AnchorBottomLeft;
	private GameObject UndoButton;
	private GameObject TimeFrame;
	private int m_iBestScore;
	
	public GameView PauseView;
	
	public GameObject BigDPadLeft; 
	public GameObject BigDPadRight;
	
	public GameObject Best;
	public GameObject BestValue;
	
	#endregion
	
	#region Main Methods
	
	public void Awake()
	{
        RightShopButton = GameObject.Find("RightShopButton");
        LeftShopButton = GameObject.Find("LeftShopButton");
        AnchorTopLeft = GameObject.Find("Anchor Top Left");
        AnchorCenter = GameObject.Find("Anchor Center");
        AnchorBottomRight = GameObject.Find("Anchor Bottom Right");
        AnchorBottomLeft = GameObject.Find("Anchor Bottom Left");
		UndoButton = GameObject.Find("UndoButton");
		TimeFrame = GameObject.Find("Time Frame");
        // A PauseView set in the inspector is used as is; otherwise the object named Camera -
        // Pause must exist, be active and carry a PauseView component.
        if(PauseView == null)
        {
            PauseView = GameObject.Find("Camera - Pause").GetComponent<PauseView>();
        }
    }
	
	public void Start()
	{
        if(RightShopButton != null)
        {
		    RightShopButton.SetActiveRecursively(false);
        }
		if(LeftShopButton != null)
        {
            LeftShopButton.SetActiveRecursively(false);
        }
		BigDPadRight.SetActiveRecursively(false);
		BigDPadLeft.SetActiveRecursively(false);
	}
	
    public override void ActivateView() 
    {
		base.ActivateView();
		
        // Activate the regular anchors
        AnchorTopLeft.SetActiveRecursively(true);
        AnchorCenter.SetActiveRecursively(true);
        AnchorBottomRight.SetActiveRecursively(true);
        AnchorBottomLeft.SetActiveRecursively(true);
        UndoButton.SetActiveRecursively(true);
        
        // Disable D-PAD
        BigDPadRight.SetActiveRecursively(false);
        BigDPadLeft.SetActiveRecursively(false);
        
        // Starts the timer
        TimeFrame.GetComponent<InGameCounter>().Start();
        
        // sets the game to RUN mode
        GameObject.Find("GameController").GetComponent<GameController>().GameStatus = GameController.GAME_STATUS.IN_GAME;
        
        // Disable the shop buttons
        if(RightShopButton != null)
        {
            RightShopButton.SetActiveRecursively(false);
        }
        if(LeftShopButton != null)
        {
            LeftShopButton.SetActiveRecursively(false);
        }
		
		// Maybe we will have to activate the D-PAD
		if(PlayerPrefs.GetString("Controls") == "D-Pad Left")
		{
			BigDPadLeft.SetActiveRecursively(true);
		}
		else if(PlayerPrefs.GetString("Controls") == "D-Pad Right")
		{
			BigDPadRight.SetActiveRecursively(true);
		}
		
		// Register the permission to pause
		EventController.Instance.OnPause += Pause;
		EventController.Instance.CanPause = true;
		
		// Advertising
		switch (PlayerPrefs.GetString("Controls", "D-Pad Right"))
        {
            case "D-Pad Left":
				// The banner goes in the bottom corner away from the D-pad: bottom right for D-Pad
				// Left, bottom left for every other setting.
				Advertisement.Instance.CreateBanner(Advertisement.eBANNER_POSITION.BOTTOM_RIGHT);
				break;
				
			case "D-Pad Right":
			case "Swipe":
			default:
				Advertisement.Instance.CreateBanner(Advertisement.eBANNER_POSITION.BOTTOM_LEFT);
				break;
		}
		
		// Start the level music
		if(!AudioController.IsPlaying("Ambient"))
		{
			// Music starts only if it is not already playing, so a repeat activation leaves the
			// running track alone.
			AudioController.PlayMusic("Ambient");
		}
		
		// Set the best score
		m_iBestScore = ScoreController.Instance.LoadHighScore(Level.Instance.CurrentLevel);
		
		// A stored high score of 0 counts as no score, and both labels are blanked.
		if(m_iBestScore == 0)
		{
			Best.GetComponent<UILabel>().text = string.Empty;
			BestValue.GetComponent<UILabel>().text = string.Empty;
		}
		else
		{
			Best.GetComponent<UILabel>().text = "Best: ";
			BestValue.GetComponent<UILabel>().text = m_iBestScore.ToString();
		}

		
		// We have to display the buttons on the top
        if(!Shop.Instance.ListItems[0].Unlocked)
        {
            // The shop buttons are shown only while the first shop item is still locked; ListItems
            // must therefore have at least one entry.
            ShowButtons();
        }
            
        // If is Helping, need to hide some stuff
        Invoke("CheckHelp", 0.01f);
	}
    
    private void CheckHelp()
    {
        // Runs 0.01 s after ActivateView and can hide the anchors and undo button that
        // ActivateView just enabled.
        if(GameObject.Find("GameController").GetComponent<GameController>().isHelping)            
        {
            AnchorTopLeft.SetActiveRecursively(false);
            AnchorCenter.SetActiveRecursively(false);
            AnchorBottomRight.SetActiveRecursively(false);
            AnchorBottomLeft.SetActiveRecursively(false);
            UndoButton.SetActiveRecursively(false);
        }
    }
    
    public override void DeactivateView() 
    {
		base.DeactivateView();
		// Removes the subscription added in ActivateView.
		EventController.Instance.OnPause -= Pause;
    }
	
	public void Pause()
	{
		// Handler for OnPause; it switches to PauseView only while CanPause is true, which
		// ActivateView sets.
		if(EventController.Instance.CanPause)
		{
			NavigationController.Instance.ChangeView(PauseView);
		}
	}
    
    /// <summary>
    /// Places the shop button opposite the D-pad: D-Pad Left uses the right button, anything else
    /// the left. As in Start, a button that Awake did not find is left alone.
    /// </summary>
    public void ShowButtons()
    {
		switch (PlayerPrefs.GetString("Controls", "D-Pad Right"))
        {
            case "D-Pad Left":
				if(RightShopButton != null)
				{
				RightShopButton.SetActiveRecursively(true);
                // The label and sprite components are enabled explicitly, in addition to
                // activating the object tree.
                RightShopButton.GetComponentInChildren<UILabel>().enabled = true;
                RightShopButton.GetComponentInChildren<UISprite>().enabled = true;
				}
				break;
				
			case "D-Pad Right":
			case "Swipe":
			default:
				if(LeftShopButton != null)
				{
				LeftShopButton.SetActiveRecursively(true);
                LeftShopButton.GetComponentInChildren<UILabel>().enabled = true;
                LeftShopButton.GetComponentInChildren<UISprite>().enabled = true;
				}
				break;
		}
    }
    #endregion
}
