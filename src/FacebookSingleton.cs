using UnityEngine;

/// <summary>
/// Posts on Facebook; a post that goes out counts as the share that opens temple 2.
/// </summary>
public class FacebookSingleton : MonoBehaviour 
{
	private static FacebookSingleton instance = null;
	
	public static FacebookSingleton Instance {
		get{
			if(instance == null)
			{
				var obj = new GameObject();
				instance = obj.AddComponent<FacebookSingleton>();
				obj.name = "FacebookSingleton";
			}
			return instance;
		}
	}
	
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
