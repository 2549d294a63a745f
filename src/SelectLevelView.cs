/*
 * Builds and tears down the level-select screen. On activation it hides the shop buttons, then
 * lays out one pooled panel per page of levels, each holding up to NumberOfLevels pooled buttons
 * wired to LevelCamera, and shows an ad banner. Every pooled object goes into ObjctList so
 * DestroyView can return them all to the pool and empty the camera's panel list. Arrow or A/D keys
 * tween the view camera between page positions, tracked by m_iCurrentPage. ShowButtons is hooked
 * to the ad's show event in CreatView and unhooked in DeactivateView.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectLevelView : GameView
{
	/// <summary>
	/// Set in Awake, so it holds the last SelectLevelView to have awakened.
	/// </summary>
	public static SelectLevelView instance = null;
	public Color ColorComplete = new Color(255.0f/255.0f, 225.0f/255.0f, 152.0f/255.0f);
	public UITable PanelTable;
	public GameObject LevelPanel;
	public GameObject LevelButton;
	public GameObject LevelCamera;
	public GameView LoadCamera = new GameView();
	public GameObject MarkerPageList;
	public GameView PreviousView = new GameView();
	
	/// <summary>
	/// Levels per page; CreatView divides by it, so it must be above zero.
	/// </summary>
	public int NumberOfLevels = 4;
	/// <summary>
	/// Every panel and button CreatView takes from the pool, so DestroyView can give each one back.
	/// </summary>
	private List<GameObject> ObjctList;
	/// <summary>
	/// While false, the next DeactivateView keeps the built pages and sets it back to true; while
	/// true, DeactivateView destroys them.
	/// </summary>
	private bool m_FirsTime = true;
	
	
	/// <summary>
	/// Number of page markers added so far; once it reaches PageCount, CreatView adds no more.
	/// </summary>
	private int m_iPageCounter = 0;
	
	private GameObject RightShopButton;
	private GameObject LeftShopButton;
	private GameObject RightiPadShopButton;
	private GameObject LeftiPadShopButton;
	
	private int m_iCurrentPage;
	private GameObject ViewCamera;
	
	// Use this for initialization
	public void Awake() {
		instance = this;
		ObjctList = new List<GameObject>();
		// GameObject.Find only finds active objects, so the buttons are looked up here before
		// Start deactivates them; any not found stay null and are skipped by the checks that
		// follow.
		RightShopButton = GameObject.Find("RightShopButton");
		LeftShopButton = GameObject.Find("LeftShopButton");
		RightiPadShopButton = GameObject.Find("RightiPadButton");
		LeftiPadShopButton = GameObject.Find("LeftiPadButton");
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
		if(RightiPadShopButton != null)
		{
			RightiPadShopButton.SetActiveRecursively(false);
		}
	  	if(LeftiPadShopButton != null)
		{
			LeftiPadShopButton.SetActiveRecursively(false);
		}
		
		m_iCurrentPage = 0;
		// ViewCamera is the object SliceLeft and SliceRight tween between pages.
		ViewCamera = GameObject.Find("View Camera Select Level");
	}
	
	
	public void Update()
	{
		// Left arrow or A moves one page back, right arrow or D one page on.
		if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
		{
			SliceLeft();
		}
		if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
		{
			SliceRight();	
		}
	}
	
	public void CreatView() {
		List<LevelItem> l_LevelInfoItem = Level.Instance.LevelList;;
		
		// first level is always available
		PlayerPrefs.SetInt(l_LevelInfoItem[0].ID + "Available", 1);
		
		int PageCount = 1;
		int PageEnd = 0;
		int LevelCount = 0;

		if(l_LevelInfoItem.Count != 0 ) {
			// PageCount is the level count divided by NumberOfLevels, rounded up: 10 levels at 4
			// per page gives 10 % 4 = 2, so 10 / 4 + 1 = 3 pages.
			if(l_LevelInfoItem.Count % NumberOfLevels != 0)     
			{
				PageCount = (l_LevelInfoItem.Count / NumberOfLevels) + 1;
			} else {
				PageCount = l_LevelInfoItem.Count / NumberOfLevels;
			}
		}

		// PageEnd is the exclusive end index of the current page's levels, so the first page
		// holds at most NumberOfLevels buttons.
		if(l_LevelInfoItem.Count < NumberOfLevels) {
			PageEnd = l_LevelInfoItem.Count;
	 	} else {
			PageEnd = NumberOfLevels;
	 	}
		
		// LevelCount is not reset between pages, so each page's inner loop resumes where the last
		// stopped: with 10 levels at 4 per page, page 0 takes levels 0 to 3, page 1 takes 4 to 7,
		// page 2 takes 8 and 9.
		for(int i = 0; i < PageCount; ++i) {
			GameObject PanelObject = ObjectPoolController.Instantiate(LevelPanel, Vector3.zero, Quaternion.identity);
			ObjctList.Add(PanelObject);
			
			PanelObject.transform.parent = PanelTable.transform;
			PanelObject.transform.localScale = new Vector3(1,1,1);
			
			//Load the title and set the stage Number
			PanelObject.transform.FindChild("Title").GetComponent<UILabel>().text = Localization.instance.Get("Temple") + " " + (i+1);
			
			foreach(UIButtonMessage message in PanelObject.transform.GetComponents<UIButtonMessage>()) {
				message.target = LevelCamera;			
			}

			// AutoCamera receives the panels in page order.
			LevelCamera.GetComponent<AutoCamera>().PanelList.Add(PanelObject.transform);
			
			// Markers are added only when there is more than one page and the counter has not yet
			// reached PageCount; with 3 pages and a fresh counter this adds one per panel, and a
			// later rebuild with the same page count adds none.
			if(PageCount > 1 && PageCount != m_iPageCounter)
			{
				MarkerPageList.GetComponent<MarkerPageManager>().AddMarkerPage();
				m_iPageCounter++;
			}
			
			for(; LevelCount < PageEnd; ++LevelCount) {
				// Buttons are created at z = -1 before being reparented into the panel's Table
				// child.
				GameObject ButtonObject = ObjectPoolController.Instantiate(LevelButton, new Vector3(0,0,-1), Quaternion.identity);
				ObjctList.Add(ButtonObject);
				ButtonObject.transform.parent = PanelObject.transform.FindChild("Table");
				ButtonObject.transform.localScale = new Vector3(1,1,1);
				
				// update the current button info
				ButtonObject.transform.GetComponent<LevelButtonInfo>().setID(l_LevelInfoItem[LevelCount].ID);
				ButtonObject.transform.GetComponent<LevelButtonInfo>().strLevelNumber = l_LevelInfoItem[LevelCount].LevelNumber;
				ButtonObject.transform.GetComponent<LevelButtonInfo>().UpdateButtonInfo();
				ButtonObject.transform.GetComponent<LevelButtonInfo>().m_ButtonID = l_LevelInfoItem[LevelCount].ID;
				
				// A button back from the pool already carries the two from its last build.
				if(ButtonObject.GetComponents<UIButtonMessage>().Length < 3) {
					ButtonObject.AddComponent<UIButtonMessage>(); // Add a button event for when is released
					ButtonObject.AddComponent<UIButtonMessage>(); // Add a button event for when is press			
				}
				
				List<UIButtonMessage> mesage = new List<UIButtonMessage>();
				// Indexes 1 and 2 are the two components added on its first build. This relies on the
				// prefab carrying exactly one UIButtonMessage, at index 0.
				foreach(UIButtonMessage message in ButtonObject.transform.GetComponents<UIButtonMessage>()) {
					mesage.Add(message);
				}
				
				// The release message calls AjustNow on LevelCamera.
				mesage[1].target = LevelCamera;
				mesage[1].functionName = "AjustNow";
				mesage[1].trigger = UIButtonMessage.Trigger.OnRelease;
				
				// Added button event when is press
				mesage[2].target = LevelCamera;
				mesage[2].functionName = "StopAjustment";
				mesage[2].trigger = UIButtonMessage.Trigger.OnPress;
				
			}
			
			// Moves PageEnd on by one page, capped at the level count; for 10 levels at 4 per page
			// it goes 4, 8, then 10.
			if(PageEnd + NumberOfLevels <= l_LevelInfoItem.Count) {
				PageEnd += NumberOfLevels;
	 		} else {
				PageEnd = l_LevelInfoItem.Count;
	 		}
			
			// Repositioned only after all of this page's buttons are parented, so the table lays
			// out the full set.
			PanelObject.GetComponentInChildren<UITable>().Reposition();
		}
		
		Advertisement.Instance.CreateBanner(Advertisement.eBANNER_POSITION.BOTTOM_LEFT);
		
		// Lays out the panels once all of them exist.
		PanelTable.Reposition();
 		
		// DeactivateView removes this handler, which keeps the subscription balanced while
		// activation and deactivation alternate.
		Advertisement.Instance.OnShowAd += ShowButtons;
	}
	
	private void DestroyView()
	{
		for(int i = 0; i < ObjctList.Count; ++i) {
			// Entries already destroyed elsewhere compare equal to null in Unity and are skipped.
			if(ObjctList[i] != null) {
				ObjectPoolController.Destroy(ObjctList[i]);
			}
		}
		
		if(LevelCamera.GetComponent<AutoCamera>() != null) {
			LevelCamera.GetComponent<AutoCamera>().PanelList.Clear();
		}
		ObjctList.Clear();	
		
		// Removes the banner that CreatView created.
		Advertisement.Instance.DestroyBanner();
	}
	
	/// <summary>
	/// Makes the next DeactivateView keep the built pages instead of destroying them.
	/// </summary>
	public void SetFirstTime()
	{
		m_FirsTime = false;
	}
	
	public override void ActivateView() {
		base.ActivateView();
		LevelCamera.active = true;
	
	 	// The theme starts only when not already playing, so returning here does not restart it.
	 	if(!AudioController.IsPlaying("Theme"))
	   	{
			AudioController.PlayMusic("Theme");
	   	}
		if(RightShopButton != null)
		{
			RightShopButton.SetActiveRecursively(false);
		}
	  	if(LeftShopButton != null)
		{
			LeftShopButton.SetActiveRecursively(false);
		}
		if(RightiPadShopButton != null)
		{
			RightiPadShopButton.SetActiveRecursively(false);
		}
	  	if(LeftiPadShopButton != null)
		{
			LeftiPadShopButton.SetActiveRecursively(false);
		}
		
		// The pages are built on each activation.
		CreatView();
	}
	
	public override void DeactivateView() {
		base.DeactivateView();		
		LevelCamera.active = false;
		
		if(m_FirsTime == false)
		{
			m_FirsTime = true;
		} 
		else 
		{
			DestroyView();
		}
		
		Advertisement.Instance.OnShowAd -= ShowButtons;
	}

	public override void AndroidBackButton() {
		base.AndroidBackButton();
		// Back navigates to whatever view is assigned as PreviousView.
		NavigationController.Instance.ChangeView(PreviousView);
	}
	
	public void ShowButtons()
	{
		// Screens wider than 1000 pixels get the left iPad button, others the right phone button;
		// the child label and sprite are enabled explicitly as well.
		if(Screen.width > 1000)
		{
			LeftiPadShopButton.SetActiveRecursively(true);
			LeftiPadShopButton.GetComponentInChildren<UILabel>().enabled = true;
			LeftiPadShopButton.GetComponentInChildren<UISprite>().enabled = true;
		}
		else
		{
			RightShopButton.SetActiveRecursively(true);
			RightShopButton.GetComponentInChildren<UILabel>().enabled = true;
			RightShopButton.GetComponentInChildren<UISprite>().enabled = true;
		}
	}
	
	/// <summary>
	/// m_iCurrentPage is the page index, from 0 to 4. Page n sits at local x = 640 + 1280n, so
	/// going from 0 to 1 moves to 1920. m_iCurrentPage is reset only in Start.
	/// </summary>
	public void SliceRight()
	{
		// Moves only while the camera's world x is under 45 and the page is below 4;
		// m_iCurrentPage rises at once, not when the 0.5 second tween ends.
		if(GameObject.Find("View Camera Select Level").transform.position.x < 45.0f && m_iCurrentPage < 4)
		{
			switch(m_iCurrentPage)
			{
				case 0:
					iTween.MoveTo(ViewCamera, iTween.Hash("position", new Vector3(1920f, 1241f, 0f), "islocal", true, "time", .5f));
					break;
				case 1:
					iTween.MoveTo(ViewCamera, iTween.Hash("position", new Vector3(3200f, 1241f, 0f), "islocal", true, "time", .5f));
					break;
				case 2:
					iTween.MoveTo(ViewCamera, iTween.Hash("position", new Vector3(4480f, 1241f, 0f), "islocal", true, "time", .5f));
					break;
				case 3:
					iTween.MoveTo(ViewCamera, iTween.Hash("position", new Vector3(5760f, 1241f, 0f), "islocal", true, "time", .5f));
					break;
			}
			m_iCurrentPage++;
		}
	}
	
	public void SliceLeft()
	{
		// Mirror of SliceRight: needs the camera's world x above 33 and a page above 0, and tweens
		// to the previous page's x, so from page 2 it goes to 1920.
		if(GameObject.Find("View Camera Select Level").transform.position.x > 33.0f && m_iCurrentPage > 0)
		{
			switch(m_iCurrentPage)
			{
				case 1:
					iTween.MoveTo(ViewCamera, iTween.Hash("position", new Vector3(640f, 1241f, 0f), "islocal", true, "time", .5f));
					break;
				case 2:
					iTween.MoveTo(ViewCamera, iTween.Hash("position", new Vector3(1920f, 1241f, 0f), "islocal", true, "time", .5f));
					break;
				case 3:
					iTween.MoveTo(ViewCamera, iTween.Hash("position", new Vector3(3200f, 1241f, 0f), "islocal", true, "time", .5f));
					break;
				case 4:
					iTween.MoveTo(ViewCamera, iTween.Hash("position", new Vector3(4480f, 1241f, 0f), "islocal", true, "time", .5f));
					break;
			}
			m_iCurrentPage--;
		}
	}
}
