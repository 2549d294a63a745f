using UnityEngine;

public class Advertisement : MonoBehaviour
{
    public delegate void SimpleDelegate();
    public event SimpleDelegate OnShowAd;

	public bool IsLandscape = false;
	
	public bool IsShowingAd = false;
	public enum eBANNER_POSITION
	{
		TOP_LEFT,
		TOP_CENTER,
		TOP_RIGHT,
		
		BOTTOM_LEFT,
		BOTTOM_CENTER,
		BOTTOM_RIGHT
	}
	
	private bool				m_bBannerActive = false;
	private eBANNER_POSITION	m_bpCurrentPosition;
	
	private static Advertisement instance = null;
	public static Advertisement Instance
	{
		get
		{
			// Unlike the other singletons, this never creates an object and stays null until an
			// instance has run Awake.
			return instance;
		}
	}
	
	private void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	
	private void Start()
	{
	}
	
	public void CreateBanner(eBANNER_POSITION ePosition)
	{
		bool bAppears = !m_bBannerActive;
		m_bBannerActive = true;
		m_bpCurrentPosition = ePosition;
		IsShowingAd = true;
		// Handlers of objects whose scene has gone are skipped.
		if (bAppears && OnShowAd != null)
			foreach (SimpleDelegate handler in OnShowAd.GetInvocationList())
				if (handler.Target as Object != null)
					handler();
	}
	
	public void DestroyBanner()
	{
		m_bBannerActive = false;
		IsShowingAd = false;
	}
	
	void Update()
	{
	}
	
	public void ShowAdiOS(string sCall)
	{
	}
	
	public void ShowAdAndroid()
	{
	}
}
