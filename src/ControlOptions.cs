/*
 * Shows and saves the control scheme. Start loads the "Controls" preference into the popup list,
 * with "D-Pad Right" as the default, and updates the label; later selection changes save the
 * preference and update the label.
 */
using UnityEngine;

public class ControlOptions : MonoBehaviour {
	
	private bool m_bInitialized;
	
	public UILabel ControlLabel;

	public void Start () {
		GetComponent<UIPopupList>().selection = PlayerPrefs.GetString("Controls", "D-Pad Right");
		ControlLabel.text = Localization.instance.Get("Controls") + " " + GetComponent<UIPopupList>().selection;
		this.m_bInitialized=true;
	}
	
	
	/// <summary>
    /// Muda o valor nas preferences.
    /// </summary>
    void OnSelectionChange()
    {
       // Changes that arrive before Start finishes are not saved.
       if(this.m_bInitialized)
		{
           	PlayerPrefs.SetString("Controls", GetComponent<UIPopupList>().selection);
			ControlLabel.text = Localization.instance.Get("Controls") + " " + GetComponent<UIPopupList>().selection;
		}
    }
	
}
