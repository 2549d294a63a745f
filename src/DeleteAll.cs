/*
 * On click, erases all saved preferences, confirms with a popup, and resets the last available
 * level to the first one in the list.
 */
using UnityEngine;

public class DeleteAll : MonoBehaviour 
{
	void OnClick ()
	{
		PlayerPrefs.DeleteAll();

		Popup.Instance.CreatePopup(Localization.instance.Get("Done"), Localization.instance.Get("DataCleared"), Localization.instance.Get("OK"));

		Level.Instance.LastLavelAvaliable = Level.Instance.LevelList[0].ID;
	}
}
