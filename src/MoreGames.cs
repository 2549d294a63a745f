/*
 * Shows a three-button popup offering the more-games link and records when it was shown. The
 * buttons set PlayerPrefs flags, and CanAsk reads those flags and the elapsed time to decide
 * whether the popup may appear again.
 */
using UnityEngine;
using System;

public class MoreGames : MonoBehaviour {
	private static MoreGames instance = null;
	public static MoreGames Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject newGameObj = new GameObject();
				instance = newGameObj.AddComponent< MoreGames >();
				newGameObj.name = "MoreGames";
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
	
	public void ShowMoreGamesPopup ()
	{
		Popup.Instance.CreatePopup(Localization.instance.Get("MoreGames"), Localization.instance.Get("MoreGamesText"), Localization.instance.Get("OK"), Localization.instance.Get("DontAskAgain"), Localization.instance.Get("RemindLater"));
		Popup.Instance.OnButton1Click_3ButtonPopup += OpenLinkNow;
		Popup.Instance.OnButton2Click_3ButtonPopup += DontAskAgain;
		Popup.Instance.OnButton3Click_3ButtonPopup += RemindMeLater;
		// The time is saved whenever the popup opens, whichever button is pressed later.
		PlayerPrefs.SetString("LastMoreGamesTime", DateTime.Now.Ticks.ToString());
	}
	
	public void OpenLinkNow()
	{
		// Marking it seen makes CanAsk wait seven days instead of one.
		PlayerPrefs.SetInt ("SeenMoreGames", 1);
		Application.OpenURL(Config.Instance.Android.LinkMoreGames);
	}
	
	private void DontAskAgain()
	{
		PlayerPrefs.SetInt ("DontShowMoreGamesAgain", 1);
	}
	
	private void RemindMeLater()
	{
		// Clearing the seen flag brings back the shorter one-day wait.
		PlayerPrefs.SetInt ("SeenMoreGames", 0);
	}
	
	public bool CanAsk ()
	{
		if (PlayerPrefs.GetInt ("DontShowMoreGamesAgain", 0) == 1)
			return false;
		
		long lastTicks = 0;
		TimeSpan timeDiff = new TimeSpan ();
		// A value that does not parse blocks asking. A missing key gives tick 0 and a gap of many
		// years, so the first ask is allowed.
		if (long.TryParse (PlayerPrefs.GetString ("LastMoreGamesTime", "0"), out lastTicks))
			timeDiff = DateTime.Now - new DateTime (lastTicks);
		else
			return false;
		
		// Seen players wait 7 days and others 1 day; at 3 days, asking is allowed only if not
		// seen.
		if (PlayerPrefs.GetInt ("SeenMoreGames", 0) == 1 && timeDiff.Days < 7)
			return false;
		
		if (timeDiff.Days < 1)
			return false;
		
		return true;
	}
}
