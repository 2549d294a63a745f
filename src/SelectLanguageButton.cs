/*
 * On click, and only if Localization exists, switches to this button's Language and reloads online
 * house ads.
 */
using UnityEngine;

public class SelectLanguageButton : MonoBehaviour {
	public string Language;
	
	public void OnClick()
	{
		if (Localization.instance != null)
		{
			Localization.instance.currentLanguage = Language;
			HouseAds.Instance.LoadOnlineAds();
		}
	}
}
