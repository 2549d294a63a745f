/*
 * Singleton that holds three labels and replaces their text together through ChangeText.
 */
using UnityEngine;

public class InfoBox : MonoBehaviour {

	// The info box is a singleton
	private static InfoBox instance = null;
	public static InfoBox Instance {
		get { return instance; }
	}

	public UILabel Title;
	public UILabel Contents;
	public UILabel Footer;


	public void Awake() {
		// Every Awake overwrites the shared instance, so the last one wins, and Instance is null
		// until the first Awake runs.
		instance = this;
	}


	public void ChangeText(string sTitle, string sContents, string sFooter) {
		this.Title.text = sTitle;
		this.Contents.text = sContents;
		this.Footer.text = sFooter;
	}

}
