/*
 * Runs the rate-us prompt: a three-button popup whose time is saved, with CanAsk refusing after
 * Don't ask again or within a day of the last showing. RateNow opens the store rating link and
 * raises a flag. The next OnApplicationPause message then shows a thanks popup once.
 */
using UnityEngine;

public class Rating : MonoBehaviour {
	private bool m_bThanks;
	
	private static Rating instance = null;
	public static Rating Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject newGameObj = new GameObject();
				instance = newGameObj.AddComponent< Rating >();
				newGameObj.name = "Rating";
			}
			
			return instance;
		}
	}
	
	void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	
	public void ShowRatePopup ()
	{
		Popup.Instance.CreatePopup(Localization.instance.Get("RateUs"), Localization.instance.Get("RateText"), Localization.instance.Get("RateNow"), Localization.instance.Get("DontAskAgain"), Localization.instance.Get("RemindLater"));
		Popup.Instance.OnButton1Click_3ButtonPopup += RateNow;
		Popup.Instance.OnButton2Click_3ButtonPopup += DontAskAgain;
		Popup.Instance.OnButton3Click_3ButtonPopup += RemindMeLater;
		
		PlayerPrefs.SetString("LastRateTime", System.DateTime.Now.Ticks.ToString());
	}
	
	public void RateNow()
	{
		PlayerPrefs.SetInt ("DidRate", 1);
		Application.OpenURL(Config.Instance.Android.LinkRating);
		// Set so the thanks popup appears when the app pauses, which happens as the store link
		// opens.
		m_bThanks = true;
	}
	
	private void DontAskAgain()
	{
		PlayerPrefs.SetInt ("DontShowRateAgain", 1);
	}
	
	private void RemindMeLater()
	{}
	
	public bool CanAsk()
	{	
		if (PlayerPrefs.GetInt ("DontShowRateAgain", 0) == 1)
			return false;
		
		long lastTicks = 0;
		System.TimeSpan timeDiff = new System.TimeSpan ();
		// A missing key gives tick 0 and a huge gap, so the first ask passes. A value that does
		// not parse blocks asking.
		if (long.TryParse (PlayerPrefs.GetString ("LastRateTime", "0"), out lastTicks))
			timeDiff = System.DateTime.Now - new System.DateTime (lastTicks);
		else
			return false;
		
		if (timeDiff.Days < 1)
			return false;
		
		return true;
	}
	
	private void OnApplicationPause()
	{
		if (m_bThanks)
		{
			Popup.Instance.CreatePopup(Localization.instance.Get("Thanks"), Localization.instance.Get("ThanksText"), Localization.instance.Get("OK"));
			// Cleared so the thanks popup shows only once per rating.
			m_bThanks = false;
		}
	}
}
