using UnityEngine;

/// <summary>
/// Posts on Facebook; a post that goes out counts as the share that opens temple 2.
/// </summary>
public class FacebookSingleton : Singleton<FacebookSingleton>
{
	/// <summary>
	/// Shares the game itself.
	/// </summary>
	public void Post()
	{
		Post(Localization.instance.Get("FacebookGameTitle"), Config.Instance.LinkFacebook, Localization.instance.Get("FacebookGameCaption"), Localization.instance.Get("FaceBookGameDescription"));
	}
	
	public void Post(string strName, string strLink, string strCaption, string strDescription)
	{
		if(!InternetAvailable())
		{
			return;
		}
		
		Popup.Instance.CreateLoadingPopup();
		if(FacebookService.Post(strName, strLink, strCaption, strDescription))
		{
			Popup.Instance.DismissPopup();
			PlayerPrefs.SetInt("Share", 1);
		}else
		{
			Popup.Instance.DismissPopup();
			Popup.Instance.CreatePopup(Localization.instance.Get("Error"), Localization.instance.Get("ErrorPostingFacebook"), Localization.instance.Get("OK"));
		}
	}
	
	/// <summary>
	/// Shows the error popup when there is no connection.
	/// </summary>
	private bool InternetAvailable()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			Popup.Instance.CreatePopup(Localization.instance.Get("Error"), Localization.instance.Get("InternetNotEnabled"), Localization.instance.Get("OK"));
			return false;
		}else
		{
			return true;
		}
	}
}
