/*
 * Builds a paged grid of achievement buttons each time the view is shown, and can tear it down
 * when the view is left. CreateView reads the shared achievement list and splits it into pages of
 * NumberOfAchievements buttons. It spawns pooled panels and buttons under PanelTable and records
 * each spawned object in ObjctList, so DestroyView can return them to the pool and unhook their
 * selection event. Pressing a button runs AchievementSelected, which fills the shared InfoBox with
 * localized text keyed by the achievement's position in the list. ActivateView builds the pages;
 * DeactivateView skips the teardown on its first call and destroys them on later calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementView : GameView 
{
    #region Constructor
    
    /// <summary>
    /// Assigned in Awake; if more than one instance wakes, the last one to wake is kept.
    /// </summary>
    public static AchievementView instance=null;
    
    public void Awake()
    {
         instance=this;
         
         // Both lists must exist before ActivateView calls CreateView, which appends to them.
         ObjctList = new List<GameObject>();
        
         auxList = new List<Transform>();
    }
    
    #endregion
    
    #region Properties
    
    
    /// <summary>
    /// Holds every panel and button spawned by CreateView; DestroyView walks it to return each one
    /// to the pool and then empties it.
    /// </summary>
    private List<GameObject> ObjctList;
    
    public UITable PanelTable;
    
    public GameObject AchievementPanel;
    public GameObject AchievementButton; 
    
    public GameObject AchievementCamera;
    
    public GameObject MarkerPageList;
    
    /// <summary>
    /// Starts false. While it is false, DeactivateView only sets it to true and skips DestroyView.
    /// SetFirstTime sets it back to false.
    /// </summary>
    private bool m_FirsTime;
    
    private List<AchievementItem> listAchievement;
    
    /// <summary>
    /// Keeps its value across builds, so markers are added only until it reaches the current panel
    /// count. With 3 panels, the first build takes it from 0 to 3, and a later 3-panel build adds
    /// no markers.
    /// </summary>
    private int m_iPageCounter;
    
    /// <summary>
    /// Holds the second child of each button, so ActiveSprite can enable its sprite after a delay
    /// and DestroyView can disable it again; CreateView only appends to it.
    /// </summary>
    public List<Transform> auxList;
    
    public GameView PreviousView;
    
    /// <summary>
    /// Buttons per page. CreateView divides by it, so it must be non-zero whenever the achievement
    /// list is not empty.
    /// </summary>
    public int NumberOfAchievements;

    #endregion
    
    #region CreateView
    
    public  void CreateView()
    {

        // Read again on every build, so the buttons show the shared list's current order and
        // state.
        listAchievement = Achievement.Instance.AchievementsList;
    
        foreach (ShowOrHideObjs obj in GetComponentsInChildren<ShowOrHideObjs>())
            obj.Hide();

        // The panel count is a ceiling division: 10 achievements at 4 per page give 10/4+1 = 3
        // panels, and 8 give 2. An empty list keeps one panel with no buttons.
        int NumberOfPanel=1;
        
        int NumberOfAchiev=0;
        
        int auxNumberOfAchiev=0;
        
        if(listAchievement.Count != 0)
        {
            if (listAchievement.Count % NumberOfAchievements != 0) 
            {
                NumberOfPanel=(listAchievement.Count / NumberOfAchievements) + 1;
            }
            else 
            {
                NumberOfPanel= (listAchievement.Count / NumberOfAchievements);
            }
        }
        
        // NumberOfAchiev is the exclusive end index of the current page. auxNumberOfAchiev is
        // never reset, so each panel's inner loop continues where the previous panel stopped.
        if(listAchievement.Count < NumberOfAchievements)
        {
            NumberOfAchiev = listAchievement.Count;
        }
        else
        {
            NumberOfAchiev = NumberOfAchievements;
        }
        
       for(int j=0;j<NumberOfPanel;j++)
       {
            
            //Create panel 
            GameObject gb=ObjectPoolController.Instantiate(AchievementPanel,Vector3.zero,Quaternion.identity);
            
            ObjctList.Add(gb);
            
            // Setting the parent keeps the world transform, so the local scale is reset to one
            // afterwards; the PanelTable.Reposition at the end lays the panels out.
            gb.transform.parent=PanelTable.transform;
            
            gb.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
            
            // Dragging on the panel drives the achievement camera, and the panel's button messages
            // are sent to that camera.
            gb.transform.GetComponent<UIDragCamera>().draggableCamera = AchievementCamera.GetComponent<UIDraggableCamera>();
            
            UIButtonMessage [] uiMessage=gb.transform.GetComponents<UIButtonMessage>(); 
        
            foreach (UIButtonMessage btn in uiMessage) 
            {
                btn.target=AchievementCamera;
            }

            // Each panel is registered with the camera's AutoCamera; DestroyView clears this list.
            AchievementCamera.GetComponent<AutoCamera>().PanelList.Add(gb.transform);
            
            // Page markers are added only when there is more than one page.
            if(NumberOfPanel>1)
            {
                if(NumberOfPanel != m_iPageCounter )
                {
                    MarkerPageList.GetComponent<MarkerPageManager>().AddMarkerPage();
                
                    m_iPageCounter++;
                }
            }
            
            //Create button if exist achievements
            for(;auxNumberOfAchiev<NumberOfAchiev;auxNumberOfAchiev++)
            {
                //Create button
                GameObject gbButton=ObjectPoolController.Instantiate(AchievementButton,new Vector3(0.0f,0.0f,-1.0f),Quaternion.identity);
          
                // Buttons are listed too, so DestroyView can find them, match them by name and
                // unhook the event subscribed below.
                ObjctList.Add(gbButton);
                
                // Each button goes under the panel's child named Table, which the Reposition call
                // at the end of this loop lays out.
                gbButton.transform.parent=gb.transform.FindChild("Table");

                gbButton.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
                
                gbButton.transform.GetComponent<AchievementButtonInfo>().Achievement = listAchievement[auxNumberOfAchiev];
                
                // AchievementSelected is subscribed once per button on each build and unsubscribed
                // in DestroyView.
                gbButton.transform.GetComponent<AchievementButtonInfo>().OnAchievementSelected += AchievementSelected;
                
                gbButton.transform.GetComponent<UIDragCamera>().draggableCamera = AchievementCamera.GetComponent<UIDraggableCamera>();
                
                gbButton.transform.FindChild("Unlocked").GetComponent<UISprite>().spriteName = listAchievement[auxNumberOfAchiev].IconUnlocked;
                
                gbButton.transform.FindChild("Locked").GetComponent<UISprite>().spriteName = listAchievement[auxNumberOfAchiev].IconLocked;
                
                // GetChild(1) needs the button prefab to have at least two children; ActiveSprite
                // enables this child's sprite later.
                auxList.Add(gbButton.transform.GetChild(1));
                
                
                UIButtonMessage [] uiMessae=gbButton.transform.GetComponents<UIButtonMessage>(); 
            
                foreach (UIButtonMessage btn in uiMessae) 
                {
                    btn.target=AchievementCamera;
                }

                // An incomplete achievement shows the locked icon. The percent label appears only
                // when Total is not 1; for example, Percentage 40 shows as 40%. A one-step
                // achievement shows no label.
                if(!listAchievement[auxNumberOfAchiev].Completed)
                {
                    gbButton.transform.FindChild("Locked").gameObject.active = true;
                    gbButton.transform.FindChild("Unlocked").gameObject.active = false;
                    if(listAchievement[auxNumberOfAchiev].Total != 1)
                    {
                        gbButton.transform.FindChild("Label").GetComponent<UILabel>().text = listAchievement[auxNumberOfAchiev].Percentage+"%";
                        gbButton.transform.FindChild("Label").gameObject.active = true;
                    }
                    else
                    {
                        gbButton.transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
                        gbButton.transform.FindChild("Label").gameObject.active = false;
                    }
                }
                else
                {
                    gbButton.transform.FindChild("Locked").gameObject.active = false;
                    gbButton.transform.FindChild("Unlocked").gameObject.active = true;
                    gbButton.transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
                    gbButton.transform.FindChild("Label").gameObject.active = false;
                }
               
                // The panel's table is laid out again after each button is added.
                gb.GetComponentInChildren<UITable>().Reposition();
            }
            
            //Set the limit for the next panel
            if(NumberOfAchiev+NumberOfAchievements<=listAchievement.Count)
            {
                // Moves the end index forward by one page, capped at the list size. With 10 items
                // at 4 per page, the ends are 4, 8 and then 10.
                NumberOfAchiev+=NumberOfAchievements;
            }
            else
            {
                NumberOfAchiev=listAchievement.Count;
            }
            
        }
        
        // ActiveSprite runs half a second later to switch on the sprites collected in auxList.
        Invoke("ActiveSprite",0.5f);
        
        PanelTable.Reposition(); 
    }
    
    
    /// <summary>
    /// Enables the UISprite on each collected child, skipping entries that are null or have no
    /// sprite.
    /// </summary>
    private void ActiveSprite()
    {
        for(int i=0;i<auxList.Count;i++)
        {
            if(auxList[i] != null)
            {
                if(auxList[i].GetComponent<UISprite>() != null)
                {
                    auxList[i].GetComponent<UISprite>().enabled = true;
                }
            }
        }
    }
     
     
     // Fields the event OnAchievementSelected
    private void AchievementSelected(AchievementItem AuxAchievemenet)
    {
        // Finds the achievement by reference. Its index i gives 1-based localization keys, so
        // index 0 reads Achiev1Name and Achiev1Description.
        for(int i=0;i<listAchievement.Count;i++)
        {
            if(AuxAchievemenet == listAchievement[i])
            {
                // A multi-step achievement shows Progress/Total, for example 3/5. A one-step
                // achievement shows the localized Completed text, or nothing while it is
                // incomplete.
                if(AuxAchievemenet.Total != 1)
                {
                    InfoBox.Instance.ChangeText(Localization.instance.Get("Achiev"+(i+1)+"Name"), Localization.instance.Get("Achiev"+(i+1)+"Description"),AuxAchievemenet.Progress+"/"+AuxAchievemenet.Total );
                }
                else
                {
                    if(AuxAchievemenet.Completed)
                    {
                        InfoBox.Instance.ChangeText(Localization.instance.Get("Achiev"+(i+1)+"Name"), Localization.instance.Get("Achiev"+(i+1)+"Description"), Localization.instance.Get("Completed"));
                    }
                    else
                    {
                        InfoBox.Instance.ChangeText(Localization.instance.Get("Achiev"+(i+1)+"Name"), Localization.instance.Get("Achiev"+(i+1)+"Description"),string.Empty);
                    }
                }
            }
        }
    }
     
    /// <summary>
    /// Resets the flag, so the next DeactivateView skips DestroyView again.
    /// </summary>
    public void SetFirstTime()
    {
        m_FirsTime = false;
    }
    #endregion
    
     #region DestroyView
    
     /// <summary>
     /// Only objects whose name contains Achievement Button are unhooked from AchievementSelected;
     /// every non-null entry is returned to the pool.
     /// </summary>
     private void DestroyView()
     {
        for(int i=0;i<ObjctList.Count;i++)
        {
            if(ObjctList[i] != null)
            { 
			    if(ObjctList[i].name.Contains("Achievement Button"))
			    {
				    ObjctList[i].transform.GetComponent<AchievementButtonInfo>().OnAchievementSelected -= AchievementSelected;
			    }
				
				ObjectPoolController.Destroy(ObjctList[i]);
				
            }
        }
        
        // Reset the images
        for(int i=0;i<auxList.Count;i++)
        {
            if(auxList[i] != null)
            {
                if(auxList[i].GetComponent<UISprite>() != null)
                {
                    auxList[i].GetComponent<UISprite>().enabled = false;
                }
            }
        }
        
        // Clearing the camera's panel list matches the registration in CreateView.
        AchievementCamera.GetComponent<AutoCamera>().PanelList.Clear();
        
        ObjctList.Clear();
     }
	
	#endregion
    
    #region Main Methods
    
    public override void ActivateView()
    {
        base.ActivateView();

        // The camera is switched on and the ad banner is removed before the pages are built.
        AchievementCamera.active = true;
        Advertisement.Instance.DestroyBanner();
        
        CreateView();
    }
    
    public override void DeactivateView()
    {
        base.DeactivateView();
        
        AchievementCamera.active = false;
        // Clears the shared info box, so the last selection's text does not stay after leaving.
        InfoBox.Instance.ChangeText(string.Empty, string.Empty, string.Empty);
        
        // The first deactivation only sets the flag; later deactivations tear the pages down.
        if(!m_FirsTime)
        {
            m_FirsTime=true;
        }
        else
        {
            DestroyView();
        }
    }
    
    public override void AndroidBackButton()
    {
        base.AndroidBackButton();
        // The back button returns to PreviousView.
        NavigationController.Instance.ChangeView(PreviousView);
    }
    
    #endregion
}
