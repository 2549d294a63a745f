using UnityEngine;

/// <summary>
/// The studio's own banner: links to its other games when a link is known.
/// </summary>
public class HouseAds : Singleton<HouseAds> {
	public bool ShowBanner;
	
	private string m_strLink;
	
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
