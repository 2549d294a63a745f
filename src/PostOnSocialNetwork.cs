/*
 * Opens the studio's Twitter or Facebook page in a new browser tab through the hosting page's
 * JavaScript window.open.
 */
using UnityEngine;

public class PostOnSocialNetwork : MonoBehaviour 
{
	public void PostOnTwitter()
	{
		Application.ExternalCall("window.open", "https://twitter.com/Bratevex", "_blank");
	}

	public void PostOnFacebook()
	{
		Application.ExternalCall("window.open", "https://www.facebook.com/BratevexGameStudios", "_blank");
	}
}
