/*
 * Pauses play while the view is shown. ActivateView sets the GameController to PAUSED, marks
 * AutoResolution as paused and lowers the global volume to 0.6. It also moves the navigation
 * buttons when the first shop item is unlocked, and disables the top-left anchor and the game-over
 * buttons together with their colliders. DeactivateView restores the paused flag, the volume, the
 * anchors and the buttons, but leaves the game status alone, and it restarts the player movement
 * while the game is helping.
 */
using UnityEngine;

public class PauseView : GameView 
{
    #region Properties
    
    public Camera InGameCamera;
    
    public UIAnchor anchorGameOverButtons;
    
    public GameView PreviousView;
    
    private GameObject m_goAnchorPause;

    public GameObject ShopButton;
    public GameObject NavigationButtons;
    
    #endregion
	
	#region Main Methods
	
	public void Start()
	{
        // Found in Start, so Anchor Top Left must be active at that moment; both ActivateView and
        // DeactivateView use it without a null check.
        m_goAnchorPause = GameObject.Find("Anchor Top Left");
	}

    public override void ActivateView() 
    {
        base.ActivateView();

        GameObject.Find("GameController").GetComponent<GameController>().GameStatus = GameController.GAME_STATUS.PAUSED;
        // Volume goes to 0.6 while paused and back to 1.0 in DeactivateView.
        GameObject.Find("GameController").GetComponent<AutoResolution>().IsPaused = true;
        AudioController.SetGlobalVolume(0.6f);

        // Advertising
        Advertisement.Instance.CreateBanner(Advertisement.eBANNER_POSITION.BOTTOM_RIGHT);

        // With the shop button hidden, the navigation group and the resume button are moved to
        // fixed local positions.
        if (Shop.Instance.ListItems[0].Unlocked)
        {
            this.ShopButton.SetActiveRecursively(false);
            this.NavigationButtons.transform.localPosition = new Vector3(150.0f, -17.0f, 0.0f);
            GameObject.Find("ResumeButton").transform.localPosition = new Vector3(0.375f, 0.05f, 0.0f);
        }
        
        // Disable the anchors colliders && buttons
        m_goAnchorPause.collider.enabled = false;
        m_goAnchorPause.gameObject.SetActiveRecursively(false);
        anchorGameOverButtons.collider.enabled = false;
        anchorGameOverButtons.gameObject.SetActiveRecursively(false);
        

        // The in-game camera is enabled on every pause.
        this.InGameCamera.enabled = true;
    }
	
	public override void DeactivateView()
	{
        base.DeactivateView();

        // Each step below reverses a matching step in ActivateView, except the game status.
        GameObject.Find("GameController").GetComponent<AutoResolution>().IsPaused = false;
        AudioController.SetGlobalVolume(1.0f);
        // Re-enable the anchors colliders && buttons
        m_goAnchorPause.collider.enabled = true;
        m_goAnchorPause.gameObject.SetActiveRecursively(true);
        anchorGameOverButtons.collider.enabled = true;
        anchorGameOverButtons.gameObject.SetActiveRecursively(true);
        
        // If was HELPING, then needs to restart the movement
        // (a moment later: a move made before the next view sets the game running would be lost)
        if(GameObject.Find("GameController").GetComponent<GameController>().isHelping)
        {
            GameObject.Find("GameController").GetComponent<AutoResolution>().Invoke("MovePlayer", 0.2f);
        }
    }
    
    public override void AndroidBackButton()
    {
        base.AndroidBackButton();
        NavigationController.Instance.ChangeView(PreviousView);
    }
    
    #endregion
}
