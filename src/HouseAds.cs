using UnityEngine;

/// <summary>
/// The studio's own banner: links to its other games when a link is known.
/// </summary>
public class HouseAds : MonoBehaviour {
	private static HouseAds instance = null;
	public static HouseAds Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject newGameObj = new GameObject();
				instance = newGameObj.AddComponent< HouseAds >();
				newGameObj.name = "HouseAds";
			}
			
			return instance;
		}
	}
	
	public bool ShowBanner;
	
	private string m_strLink;
	
	void Awake()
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
	
	void Start()
	{
		LoadOnlineAds();
	}
	
	/// <summary>
	/// The online ad feed is not available here; the banner links to the studio's games page.
	/// </summary>
	public void LoadOnlineAds()
	{
		m_strLink = Config.Instance.Android.LinkMoreGames;
		ShowBanner = !string.IsNullOrEmpty(m_strLink);
	}
	
	public void UpdateBanner(URLButton banner)
	{
		banner.URL = m_strLink;
	}
}
