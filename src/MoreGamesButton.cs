/*
 * On click, asks for confirmation and, only on Yes, opens a fixed Kongregate games page in a new
 * browser window. It does this through a JavaScript call on the hosting web page; No does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoreGamesButton : MonoBehaviour {
	private Dictionary<string,string> m_dicShowMoreGames = new Dictionary< string, string >();
	
	public void OnClick()
	{
		Popup.Instance.CreateConfirmationPopup(Localization.instance.Get("MoreGames"), Localization.instance.Get("MoreGamesText"));
		Popup.Instance.OnButtonYesClick_ConfirmationPopup += ShowMoreGames;
		Popup.Instance.OnButtonNoClick_ConfirmationPopup += MoreGamesCanceled;
	}
	
	private void ShowMoreGames ()
	{
		Application.ExternalCall("window.open", "http://www.kongregate.com/games/Bratevex", "_blank");
	}
	
	private void MoreGamesCanceled ()
	{
	}
}
