/*
 * On click, asks for confirmation before opening the rating link from Config's Android IDs. Cancel
 * records a "No" answer in a local dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class RatingButton : MonoBehaviour {
	private Dictionary<string,string> m_dicShowRating = new Dictionary< string, string >();
	
	public void OnClick()
	{
		Popup.Instance.CreateConfirmationPopup(Localization.instance.Get("RatingButtonPopupTitle"), Localization.instance.Get("LeaveApplicationToRate"));
		Popup.Instance.OnButtonYesClick_ConfirmationPopup += ShowRating;
		Popup.Instance.OnButtonNoClick_ConfirmationPopup += RatingCanceled;
	}
	
	private void ShowRating()
	{
		Application.OpenURL(Config.Instance.Android.LinkRating);
	}
	
	private void RatingCanceled()
	{
		// Clearing first keeps Add from throwing on the duplicate "Rating" key when the popup is
		// cancelled again.
		m_dicShowRating.Clear();
		m_dicShowRating.Add("Rating", "No");
	}
}
