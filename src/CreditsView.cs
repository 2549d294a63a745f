using UnityEngine;
using System.Collections.Generic;

public class CreditsView : GameView 
{
    #region Constructor
    
    private void Awake()
    {
        ObjectList = new List<GameObject>();       
    }
    
    #endregion
    
    #region Properties
    
    // Stuff that will move
    public UIPanel Panel;
    public GameObject Contents;
    public UISprite GameLogo;
    public UITable Names;
    public Transform BratevexLogo;
    public UILabel Copyright;
    public Transform EndPosition;
	public GameObject SubgroupPrefab;
	public GameObject NamePrefab;
    
    public float WaitTime;
    public float Speed;
    
    private bool m_bMoveContent;
    
    public GameView PreviousView;
    
    private List<GameObject> ObjectList;
    
    private bool m_FirsTime;
    
    private bool m_bAlreadyCreated;

	public GameObject TitleCamada2;
	
	/// <summary>
	/// The last transform spawned by CreateView, or Names when there are no credits; the layout
	/// below the list is measured from it.
	/// </summary>
	private Transform m_trLastItem;
	
    #endregion
    
    #region CreateView & DestroyView
     public void CreateView()
     {
		m_trLastItem = Names.transform;
		
		foreach( CreditItem item in Config.Instance.Credits)
		{	
			GameObject subgroup = ObjectPoolController.Instantiate(this.SubgroupPrefab, Vector3.zero, Quaternion.identity);
            ObjectList.Add(subgroup);
			subgroup.transform.parent = Names.transform;
			subgroup.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			// Role is a localization key; names are shown exactly as given.
			subgroup.transform.GetComponentInChildren<UILabel>().text = Localization.instance.Get(item.Role);
			
			m_trLastItem = subgroup.transform;
			
			foreach( string text in item.Names)
			{
				GameObject name = ObjectPoolController.Instantiate(this.NamePrefab, Vector3.zero, Quaternion.identity);
                ObjectList.Add(name);
				
				// The name prefab's own scale is kept across reparenting, while subgroups are set
				// to a scale of one.
				Vector3 nameScale = name.transform.localScale;
				
				name.transform.parent = subgroup.transform;	
				name.transform.localScale = nameScale;
				name.transform.GetComponent<UILabel>().text = text;
				
				m_trLastItem = name.transform;
			}
            
            subgroup.transform.GetComponent<UITable>().Reposition();
            Names.gameObject.GetComponent<UITable>().repositionNow = true;
		}
		Names.Reposition();
	
        Copyright.text = Localization.instance.Get(Config.Instance.Copyright);
		
        if(!m_bAlreadyCreated)
        {
            BratevexLogo.position = m_trLastItem.position + new Vector3(0.7f, -5.0f, 0.0f);
			Copyright.transform.localPosition = BratevexLogo.localPosition + new Vector3(0.0f, -100.0f - 80.0f, 0.0f);
            
            // Change the "depth" of the last name
            m_trLastItem.position = m_trLastItem.position + new Vector3(0, 0, -1);
            
            EndPosition.localPosition = Vector3.zero - Copyright.transform.localPosition + new Vector3(0.0f, 320.0f, 0.0f);
             
            m_bAlreadyCreated = true;
        }

        // Scrolling stays off until Resume runs.
        m_bMoveContent = false;
     }
     
     private void Update()
     {
        // The logo alpha eases toward 1 at a speed of 5/WaitTime, so a longer wait gives a slower
        // fade.
        if(GameLogo.alpha < 1.0f)
        {
            GameLogo.alpha = iTween.FloatUpdate(GameLogo.alpha, 1.0f, 5.0f/WaitTime);
        }
        
        if(m_bMoveContent)
        {
            // Aims 0.01 * Speed above its height each frame, so the speed depends on frame rate.
            iTween.MoveUpdate(this.Contents, iTween.Hash("y", Contents.transform.position.y + 0.01f * this.Speed));
        }
     }
     
     private void DestroyView()
     {
        for(int i=0;i<ObjectList.Count;i++)
        {
            if(ObjectList[i] != null)
            {
			 	ObjectPoolController.Destroy(ObjectList[i]);
            }
        }
        
        // Emptied so the next build starts fresh; the list is created in Awake, which therefore
        // has to run first.
        ObjectList.Clear();
     }
    #endregion
    
    #region Main Methods
    public override void ActivateView()
    {
        base.ActivateView();
		CreateView();
        //resets everything
        GameLogo.alpha = 0.0f;
        // On every activation, Contents, the logo fade and the panel position go back to their
        // starting values.
        Contents.transform.localPosition = Vector3.zero;
        
        // Only the clip range's second component is set to zero; the other three are kept.
        Panel.clipRange = new Vector4(Panel.clipRange.x, 0.0f, Panel.clipRange.z, Panel.clipRange.w);
        
        Panel.transform.localPosition = Vector3.zero;
        
        // Scrolling starts only after WaitTime seconds; deactivation stops it or cancels the start.
        Invoke("Resume", this.WaitTime);
        
        Advertisement.Instance.DestroyBanner();

        TitleCamada2.GetComponent<Rotate>().RotateCamada();
    }
    
    public override void DeactivateView()
    {
        base.DeactivateView();
        Pause();
        // A scroll still waiting on ActivateView's WaitTime does not start while away.
        CancelInvoke("Resume");
        // The first deactivation keeps the spawned credits; later deactivations return them to the
        // pool.
        if(!m_FirsTime)
        {
            m_FirsTime=true;
        }
        else
        {
            DestroyView();
        }
    }
    
    public void Pause()
    {
        m_bMoveContent = false;
    }
    
    /// <summary>
    /// Invoked by ActivateView after WaitTime; Pause clears the same flag.
    /// </summary>
    public void Resume()
    {
        m_bMoveContent = true;
    }
    
    public override void AndroidBackButton()
    {
        base.AndroidBackButton();
        NavigationController.Instance.ChangeView(PreviousView);
    }
    #endregion
}
