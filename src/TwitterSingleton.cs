/*
 * Posts a status to Twitter behind a loading popup, keeping one persistent instance. Post checks
 * reachability first, then UpdateStatus calls TwitterService.Post and waits for its result. On
 * success "Share" is set to 1 in PlayerPrefs. On failure an error popup appears and a Flurry
 * "Twitter" event is logged with Post set to No.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwitterSingleton : MonoBehaviour 
{
	private static TwitterSingleton instance = null;
	
	/// <summary>
	/// Creates a new object holding this component when no instance has registered yet.
	/// </summary>
	public static TwitterSingleton Instance {
		get{
			if(instance == null)
			{
				var obj = new GameObject();
				instance = obj.AddComponent<TwitterSingleton>();
				obj.name = "TwitterSingleton";
			}
			return instance;
		}
	}

	private string m_strPostContent;
	// Controla a inicialização do Twitter
	private bool m_bIsInitialized;
	
	private Dictionary<string, string> m_dicPostOnTwitter = new Dictionary<string, string>();

	private void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(this.gameObject);
		}else
		{
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
	}

	private void Start () 
	{
	}

	private void Init()
	{
	}
	
	public void Post(string strPostContent)
	{
		// With no network the user sees an error popup, and the content is neither stored nor
		// sent.
		if(InternetAvailable())
		{
			m_strPostContent = strPostContent;
			UpdateStatus();
		}
	}

	private void UpdateStatus()
	{
		// The loading popup opened here is dismissed on both outcomes, either directly or inside
		// requestFailedEvent.
		Popup.Instance.CreateLoadingPopup();
		if(TwitterService.Post(m_strPostContent))
		{
			Popup.Instance.DismissPopup();
			PlayerPrefs.SetInt("Share", 1);
		}else
		{
			requestFailedEvent(string.Empty);
		}
	}
	
	private void PostCanceled()
	{
		// Clearing before Add keeps the shared dictionary from throwing on the repeated "Post"
		// key.
		m_dicPostOnTwitter.Clear();
		m_dicPostOnTwitter.Add("Post", "No");
		Flurry.Instance.LogEventWithParameters("Twitter", m_dicPostOnTwitter);
	}
	
	private bool InternetAvailable()
	{
		// If internet is not available:
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			Popup.Instance.CreatePopup(Localization.instance.Get("Error"), Localization.instance.Get("InternetNotEnabled"), Localization.instance.Get("OK"));
			return false;
		}else
		{
			return true;
		}
	}
	
	private void loginDidFailEvent(string strError)
	{
		// Brings back the bottom-left ad banner.
		Advertisement.Instance.CreateBanner(Advertisement.eBANNER_POSITION.BOTTOM_LEFT);
	}
	
	private void requestFailedEvent(string strError)
	{
		Popup.Instance.DismissPopup();
		Popup.Instance.CreatePopup(Localization.instance.Get("Error"), Localization.instance.Get("ErrorPostingTwitter"), Localization.instance.Get("OK"));
		m_dicPostOnTwitter.Clear();
		m_dicPostOnTwitter.Add("Post", "No");
		Flurry.Instance.LogEventWithParameters("Twitter", m_dicPostOnTwitter);
	}
}
