/*
 * Asks for confirmation and, on Yes, resets levels and score through their singletons and shows a
 * done popup. On Kongregate it also sets the found, collected and per-temple step statistics back
 * to zero.
 */
using UnityEngine;

public class Reset : MonoBehaviour {
	
	public void OnClick()
	{
		Popup.Instance.CreateConfirmationPopup(Localization.instance.Get("Reset"), Localization.instance.Get("ResetAllPlayerData"), true);
		Popup.Instance.OnButtonYesClick_ConfirmationPopup += ClearPlayerData;
	}
	
	public void ClearPlayerData()
	{
		Level.Instance.ResetLevels();
		
		//Reset score
		ScoreController.Instance.ResetScore();
		
		Popup.Instance.CreatePopup(Localization.instance.Get("Done"), Localization.instance.Get("DataCleared"), Localization.instance.Get("OK"));
		
		if (Kongregate.isKongregate)
		{
			Kongregate.SubmitStatistic("relics_found", 0);
			Kongregate.SubmitStatistic("stars_collected", 0);
			// i runs from 1 to 5, covering steps_temple_1 through steps_temple_5.
			for (int i = 1; i < 6; ++i)
				Kongregate.SubmitStatistic("steps_temple_" + i, 0);
		}
	}
}
