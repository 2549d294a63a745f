/*
 * Asks for confirmation before automatic solving starts. On yes, it switches to the in-game view
 * and calls StartHelp on the GameController's AutoResolution; on no, nothing happens.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpButton : MonoBehaviour {

	private Dictionary<string, string> m_dicHelpLevel;	
	public GameView InGame;
	public void OnClick ()	{
		Popup.Instance.CreateConfirmationPopup(Localization.instance.Get("Help"), Localization.instance.Get("HelpAsk"));
		Popup.Instance.OnButtonYesClick_ConfirmationPopup += CallResolution;
		Popup.Instance.OnButtonNoClick_ConfirmationPopup += NoHelp;
	}
	
	private void CallResolution(){	
		NavigationController.Instance.ChangeView(this.InGame);
		GameObject.Find("GameController").GetComponent<AutoResolution>().StartHelp();	
	}
	
	private void NoHelp()
	{
	}
}
