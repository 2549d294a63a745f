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
	
	/// <summary>
	/// No ad network here: the banner is logged and its ad answers on the next frame through
	/// ShowAdAndroid, as the network's message would, after the caller has subscribed.
	/// </summary>
	public void CreateBanner(eBANNER_POSITION ePosition)
	{
		if (!m_bBannerActive)
			Debug.Log("Advertisement: banner " + ePosition);
		m_bBannerActive = true;
		m_bpCurrentPosition = ePosition;
		if (!IsInvoking("ShowAdAndroid"))
			Invoke("ShowAdAndroid", 0f);
	}
	
	/// <summary>
	/// IsShowingAd stays set: an ad has come, so MainMenuView stops asking for one every frame.
	/// </summary>
	public void DestroyBanner()
	{
		if (m_bBannerActive)
			Debug.Log("Advertisement: banner removed");
		m_bBannerActive = false;
		CancelInvoke("ShowAdAndroid");
	}
	
	void Update()
	{
	}
	
	public void ShowAdiOS(string sCall)
	{
	}
	
	public void ShowAdAndroid()
	{
		IsShowingAd = true;
		// Handlers of objects whose scene has gone are skipped.
		if (OnShowAd != null)
			foreach (SimpleDelegate handler in OnShowAd.GetInvocationList())
				if (handler.Target as Object != null)
					handler();
	}
}
