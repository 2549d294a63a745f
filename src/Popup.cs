/*
 * Shows modal popups one at a time from a queue, through a singleton set in Awake. Each Create
 * method writes its texts into one shared NGUI panel, enables that panel and its buttons, queues
 * the panel's GameObject and scales it up with iTween. This object's own collider acts as an input
 * blocker behind the popup. Update passes the front of the queue to Notify whenever nothing is
 * showing. DismissPopup hides every panel, removes the front entry and clears the flag so the next
 * popup can appear. The click handlers dismiss first and then raise the matching event.
 */
using UnityEngine;
using System.Collections.Generic;

public class Popup : MonoBehaviour {

	/// <summary>
	/// Queue of popup GameObjects; index 0 is the one on screen once Notify has run, and
	/// DismissPopup removes it.
	/// </summary>
	private List<GameObject> m_listPopups;
	/// <summary>
	/// True while the front of the queue is shown; Update shows nothing more until DismissPopup
	/// clears it.
	/// </summary>
	private bool			 m_bIsNotifying;

	/// <summary>
	/// Listener type for the button events below; each event is raised by its handler near the end
	/// of this class, after DismissPopup.
	/// </summary>
	public delegate void SimpleDelegate();

	// SimpleDelegate
	public event SimpleDelegate OnButton1Click_LevelClearedPopup;
	public event SimpleDelegate OnButton2Click_LevelClearedPopup;

	public event SimpleDelegate OnButtonClick_1ButtonPopup;
	public event SimpleDelegate OnButton1Click_2ButtonPopup;
	public event SimpleDelegate OnButton2Click_2ButtonPopup;
	public event SimpleDelegate OnButton1Click_3ButtonPopup;
	public event SimpleDelegate OnButton2Click_3ButtonPopup;
	public event SimpleDelegate OnButton3Click_3ButtonPopup;

	public event SimpleDelegate OnButtonYesClick_ConfirmationPopup;
	public event SimpleDelegate OnButtonNoClick_ConfirmationPopup;

	/// <summary>
	/// Level-cleared popup: an item sprite, a text and two buttons, filled by the sprite overload
	/// of CreatePopup.
	/// </summary>
	public UIPanel TwoButtonsLevelClearedPanel;
	public UISprite LevelClearedSprite;
	public UILabel LevelClearedContent;
	public Transform LevelClearedButton1Transform;
	public Transform LevelClearedButton2Transform;
	public UILabel LevelClearedButton1;
	public UILabel LevelClearedButton2;

	// Package Popups
	public UIPanel LoadingPopup;
	/// <summary>
	/// Each popup kind is one shared panel with its labels, and the Create methods write straight
	/// into them.
	/// </summary>
	public UIPanel NoButtonPopup;
	public UILabel NoButtonPopupTitle;
	public UILabel NoButtonPopupText;
	public UIPanel OneButtonPopup;
	public UILabel OneButtonPopupTitle;
	public UILabel OneButtonPopupText;
	public UILabel OneButtonButtonText;
	public UIPanel TwoButtonPopup;
	public UILabel TwoButtonPopupTitle;
	public UILabel TwoButtonPopupText;
	public UILabel TwoButtonButton1Text;
	public UILabel TwoButtonButton2Text;
	public UIPanel ThreeButtonPopup;
	public UILabel ThreeButtonPopupTitle;
	public UILabel ThreeButtonPopupText;
	public UILabel ThreeButtonButton1Text;
	public UILabel ThreeButtonButton2Text;
	public UILabel ThreeButtonButton3Text;
	public UIPanel ConfirmationPopup;
	public UILabel ConfirmationPopupTitle;
	public UILabel ConfirmationPopupText;
	public Transform ConfirmationButtonYes;
	public Transform ConfirmationButtonNo;

	private static Popup instance = null;

	/// <summary>
	/// Set by Awake, so it is null before any Popup has woken and refers to the last one that did.
	/// </summary>
	public static Popup Instance {
		get { return instance; }
	}

	public void Awake() {
		instance = this;
		// Made here, so a popup asked for before Start waits in the queue.
		m_listPopups = new List<GameObject>();
	}	

	// Use this for initialization
	void Start () {
		// Block input until EnableInput runs
		collider.enabled = true;
		Invoke("EnableInput", 0.5f);

		// Disable the colliders of buttons
		OneButtonButtonText.transform.parent.collider.enabled = false;
		TwoButtonButton1Text.transform.parent.collider.enabled = false;
		TwoButtonButton2Text.transform.parent.collider.enabled = false;
		ThreeButtonButton1Text.transform.parent.collider.enabled = false;
		ThreeButtonButton2Text.transform.parent.collider.enabled = false;
		ThreeButtonButton3Text.transform.parent.collider.enabled = false;
		ConfirmationButtonYes.collider.enabled = false;
		ConfirmationButtonNo.collider.enabled = false;

		// These buttons are switched here through their transforms, but in CreatePopup through
		// their labels' parents, so both fields must point at the same button objects.
		LevelClearedButton1Transform.collider.enabled = false;
		LevelClearedButton2Transform.collider.enabled = false;
		
		// Disable panels
		LoadingPopup.enabled = false;
		NoButtonPopup.enabled = false;
		OneButtonPopup.enabled = false;
		TwoButtonPopup.enabled = false;
		ThreeButtonPopup.enabled = false;
		ConfirmationPopup.enabled = false;
		TwoButtonsLevelClearedPanel.enabled = false;
		
		m_bIsNotifying = false;
	}
	
	/// <summary>
	/// Input is blocked by this object's collider, so enabling input means switching that collider
	/// off.
	/// </summary>
	public void EnableInput() {
		collider.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Shows at most one popup at a time: the next entry waits until DismissPopup clears the
		// flag.
		if(m_listPopups.Count > 0 && !m_bIsNotifying) {
			Notify(m_listPopups[0]);
		}
	}
	
	void Notify(GameObject Popup) {
		// The guard makes a second call a no-op while a popup is open.
		if(!m_bIsNotifying) {
			m_bIsNotifying = true;
			Popup.active = true;
			// A popup that waited in the queue was switched off, with its buttons, by the
			// DismissPopup of the one before it.
			Popup.GetComponent<UIPanel>().enabled = true;
			// Turns on every collider under the panel, so all of its buttons become clickable
			// again.
			foreach(Collider button in Popup.GetComponentsInChildren<Collider>()) {
				button.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Only queues the popup; Update shows it on a later frame once no other popup is open.
	/// </summary>
	public void ShowPopup(GameObject Popup) {
		m_listPopups.Add(Popup);
	}

	/// <summary>
	/// The loading popup skips the queue: it is enabled at once and closed by DismissPopup, which
	/// also removes the front queue entry whatever panel was open.
	/// </summary>
	public void CreateLoadingPopup() {
		// Enable collider
		collider.enabled = true;
		LoadingPopup.enabled = true;
	}
	
	/// <summary>
	/// Also sets EventController's Isworking to false; DismissPopup sets it back to true.
	/// </summary>
	public void CreateLoadingPopup(bool bBlockInput) {
		// Enable collider
		collider.enabled = bBlockInput;
		LoadingPopup.enabled = true;
		EventController.Instance.Isworking = false;
	}	

	/// <summary>
	/// Every text-only popup made here blocks input; the overload below lets the caller choose.
	/// </summary>
	public void CreatePopup(string sTitle, string sText) {
		// Enable collider
		collider.enabled = true;
	
		NoButtonPopupTitle.text = sTitle;
		NoButtonPopupText.text = sText;
		NoButtonPopup.enabled = true;
		ShowPopup(NoButtonPopup.gameObject);
		// Full size is set before ScaleFrom, so the tween grows the panel from 0.001 back to 1
		// over 0.5 s with an overshoot.
		NoButtonPopup.transform.localScale = new Vector3(1,1,1);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(NoButtonPopup.gameObject, iTween.Hash("scale",vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
	
	/// <summary>
	/// Identical to the overload above, except that bBlockInput decides whether the screen behind
	/// is blocked.
	/// </summary>
	public void CreatePopup(string sTitle, string sText, bool bBlockInput) {
		// Enable collider
		collider.enabled = bBlockInput;
		
		NoButtonPopupTitle.text = sTitle;
		NoButtonPopupText.text = sText;
		NoButtonPopup.enabled = true;
		NoButtonPopup.transform.localScale = new Vector3(1,1,1);
		ShowPopup(NoButtonPopup.gameObject);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(NoButtonPopup.gameObject, iTween.Hash("scale",vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));	
	}
	
	/// <summary>
	/// Texts are written at call time, not when the entry reaches the front. A second call for the
	/// same panel therefore overwrites the texts of one still waiting in the queue.
	/// </summary>
	public void CreatePopup(string sTitle, string sText, string sButton) {
		// Enable collider
		collider.enabled = true;
		// The button is made clickable at once, even if the popup is only queued behind another.
		OneButtonButtonText.transform.parent.collider.enabled = true;
		
		OneButtonPopupTitle.text = sTitle;
		OneButtonPopupText.text = sText;
		OneButtonButtonText.text = sButton;
		OneButtonPopup.enabled = true;
		ShowPopup(OneButtonPopup.gameObject);
		OneButtonPopup.transform.localScale = new Vector3(1,1,1);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(OneButtonPopup.gameObject, iTween.Hash("scale",vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
	
	public void CreatePopup(string sTitle, string sText, string sButton, bool bBlockInput) {
		// Enable collider
		collider.enabled = bBlockInput;
		OneButtonButtonText.transform.parent.collider.enabled = true;
		
		OneButtonPopupTitle.text = sTitle;
		OneButtonPopupText.text = sText;
		OneButtonButtonText.text = sButton;
		OneButtonPopup.enabled = true;
		ShowPopup(OneButtonPopup.gameObject);
		OneButtonPopup.transform.localScale = new Vector3(1,1,1);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(OneButtonPopup.gameObject, iTween.Hash("scale",vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
	
	/// <summary>
	/// Two-button popups share one panel, and their events are cleared after any click; see
	/// ClearAndCall.
	/// </summary>
	public void CreatePopup(string sTitle, string sText, string sButton1, string sButton2) {
		// Enable collider
		collider.enabled = true;
		TwoButtonButton1Text.transform.parent.collider.enabled = true;
		TwoButtonButton2Text.transform.parent.collider.enabled = true;
		
		TwoButtonPopupTitle.text = sTitle;
		TwoButtonPopupText.text = sText;
		TwoButtonButton1Text.text = sButton1;
		TwoButtonButton2Text.text = sButton2;
		TwoButtonPopup.enabled = true;
		ShowPopup(TwoButtonPopup.gameObject);
		TwoButtonPopup.transform.localScale = new Vector3(1,1,1);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(TwoButtonPopup.gameObject, iTween.Hash("scale",vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));	
	}
	
	public void CreatePopup(string sTitle, string sText, string sButton1, string sButton2, bool bBlockInput) {
		// Enable collider
		collider.enabled = bBlockInput;
		TwoButtonButton1Text.transform.parent.collider.enabled = true;
		TwoButtonButton2Text.transform.parent.collider.enabled = true;
		
		TwoButtonPopupTitle.text = sTitle;
		TwoButtonPopupText.text = sText;
		TwoButtonButton1Text.text = sButton1;
		TwoButtonButton2Text.text = sButton2;
		TwoButtonPopup.enabled = true;
		ShowPopup(TwoButtonPopup.gameObject);
		TwoButtonPopup.transform.localScale = new Vector3(1,1,1);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(TwoButtonPopup.gameObject, iTween.Hash("scale",vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
	
	public void CreatePopup(string sTitle, string sText, string sButton1, string sButton2, string sButton3) {
		// Enable collider
		collider.enabled = true;
		ThreeButtonButton1Text.transform.parent.collider.enabled = true;
		ThreeButtonButton2Text.transform.parent.collider.enabled = true;
		ThreeButtonButton3Text.transform.parent.collider.enabled = true;
		
		ThreeButtonPopupTitle.text = sTitle;
		ThreeButtonPopupText.text = sText;
		ThreeButtonButton1Text.text = sButton1;
		ThreeButtonButton2Text.text = sButton2;
		ThreeButtonButton3Text.text = sButton3;
		ThreeButtonPopup.enabled = true;
		ThreeButtonPopup.transform.localScale = new Vector3(1,1,1);
		ShowPopup(ThreeButtonPopup.gameObject);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(ThreeButtonPopup.gameObject, iTween.Hash("scale",vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
	
	public void CreatePopup(string sTitle, string sText, string sButton1, string sButton2, string sButton3, bool bBlockInput) {
		// Enable collider
		collider.enabled = bBlockInput;
		ThreeButtonButton1Text.transform.parent.collider.enabled = true;
		ThreeButtonButton2Text.transform.parent.collider.enabled = true;
		ThreeButtonButton3Text.transform.parent.collider.enabled = true;
		
		ThreeButtonPopupTitle.text = sTitle;
		ThreeButtonPopupText.text = sText;
		ThreeButtonButton1Text.text = sButton1;
		ThreeButtonButton2Text.text = sButton2;
		ThreeButtonButton3Text.text = sButton3;
		ThreeButtonPopup.enabled = true;
		ShowPopup(ThreeButtonPopup.gameObject);
		ThreeButtonPopup.transform.localScale = new Vector3(1,1,1);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(ThreeButtonPopup.gameObject, iTween.Hash("scale",vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}

	/// <summary>
	/// Copies only the sprite name and never touches the blocking collider, so whatever blocker
	/// state came before stays.
	/// </summary>
	public void CreatePopup(UISprite sprItemSprite, string sContent, string sButton1, string sButton2) {
		LevelClearedButton1.transform.parent.collider.enabled = true;
		LevelClearedButton2.transform.parent.collider.enabled = true;

		LevelClearedSprite.spriteName = sprItemSprite.spriteName;
		LevelClearedContent.text = sContent;
		LevelClearedButton1.text = sButton1;
		LevelClearedButton2.text = sButton2;

		TwoButtonsLevelClearedPanel.enabled = true;
		ShowPopup(TwoButtonsLevelClearedPanel.gameObject);
		TwoButtonsLevelClearedPanel.transform.localScale = new Vector3(1,1,1);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(TwoButtonsLevelClearedPanel.gameObject, iTween.Hash("scale", vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));	
	}	

	/// <summary>
	/// The Yes and No colliders sit on the given transforms rather than on label parents.
	/// </summary>
	public void CreateConfirmationPopup(string sTitle, string sText) {
		// Enable collider
		collider.enabled = true;
		ConfirmationButtonYes.collider.enabled = true;
		ConfirmationButtonNo.collider.enabled = true;
		
		ConfirmationPopupTitle.text = sTitle;
		ConfirmationPopupText.text = sText;
		ConfirmationPopup.enabled = true;
		ShowPopup(ConfirmationPopup.gameObject);
		ConfirmationPopup.transform.localScale = new Vector3(1,1,1);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(ConfirmationPopup.gameObject, iTween.Hash("scale",vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
	
	public void CreateConfirmationPopup(string sTitle, string sText, bool bBlockInput) {
		// Enable collider
		collider.enabled = bBlockInput;
		ConfirmationButtonYes.collider.enabled = true;
		ConfirmationButtonNo.collider.enabled = true;
		
		ConfirmationPopupTitle.text = sTitle;
		ConfirmationPopupText.text = sText;
		ConfirmationPopup.enabled = true;
		ShowPopup(ConfirmationPopup.gameObject);
		ConfirmationPopup.transform.localScale = new Vector3(1,1,1);
		Vector3 vecFrom = new Vector3(0.001f,0.001f,0.001f);
		iTween.ScaleFrom(ConfirmationPopup.gameObject, iTween.Hash("scale",vecFrom,"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}

	/// <summary>
	/// Closes whatever is open: every panel, the blocker and all button colliders go off, not only
	/// those of the front popup.
	/// </summary>
	public void DismissPopup() {
		// Disable panels
		LoadingPopup.enabled = false;
		NoButtonPopup.enabled = false;
		OneButtonPopup.enabled = false;
		TwoButtonPopup.enabled = false;
		ThreeButtonPopup.enabled = false;
		ConfirmationPopup.enabled = false;
		TwoButtonsLevelClearedPanel.enabled = false;
		EventController.Instance.Isworking = true;

		collider.enabled = false;
		OneButtonButtonText.transform.parent.collider.enabled = false;
		TwoButtonButton1Text.transform.parent.collider.enabled = false;
		TwoButtonButton2Text.transform.parent.collider.enabled = false;
		ThreeButtonButton1Text.transform.parent.collider.enabled = false;
		ThreeButtonButton2Text.transform.parent.collider.enabled = false;
		ThreeButtonButton3Text.transform.parent.collider.enabled = false;
		ConfirmationButtonYes.collider.enabled = false;
		ConfirmationButtonNo.collider.enabled = false;

		LevelClearedButton1Transform.collider.enabled = false;
		LevelClearedButton2Transform.collider.enabled = false;

		// Removes the front entry, the one shown; the guard skips removal on an empty queue, as
		// when only the loading popup was open.
		if(m_listPopups.Count > 0){
			m_listPopups.Remove(m_listPopups[0]);
		}
		// Clearing the flag lets Update show the next queued popup on its next frame.
		m_bIsNotifying = false;

	}


	/// <summary>
	/// Sets all ten button events to null, dropping every subscriber of every popup kind.
	/// </summary>
	public void ClearDelegates() {
		OnButtonClick_1ButtonPopup = null;
		OnButton1Click_2ButtonPopup = null;
		OnButton2Click_2ButtonPopup = null;
		OnButton1Click_3ButtonPopup = null;
		OnButton2Click_3ButtonPopup = null;
		OnButton3Click_3ButtonPopup = null;
		OnButtonYesClick_ConfirmationPopup = null;
		OnButtonNoClick_ConfirmationPopup = null;

		OnButton1Click_LevelClearedPopup = null;
		OnButton2Click_LevelClearedPopup = null;
	}

	/// <summary>
	/// Clears every event, then calls the listener it was handed, so what that listener subscribes
	/// for a follow-up popup stays.
	/// </summary>
	private void ClearAndCall(SimpleDelegate listener) {
		ClearDelegates();
		if(listener != null) {
			listener();
		}
	}

	/// <summary>
	/// Dismisses before raising the event. A listener that opens a new popup then queues it after
	/// this one is gone, instead of having DismissPopup hide it.
	/// </summary>
	public void Button1Click_LevelClearedPopup() {
		DismissPopup();
		if(OnButton1Click_LevelClearedPopup != null) {
			OnButton1Click_LevelClearedPopup();
		}
	}

	/// <summary>
	/// The level-cleared and one-button handlers keep their subscribers; the other handlers go
	/// through ClearAndCall.
	/// </summary>
	public void Button2Click_LevelClearedPopup() {
		DismissPopup();
		if(OnButton2Click_LevelClearedPopup != null) {
			OnButton2Click_LevelClearedPopup();
		}
	}

	/// <summary>
	/// Keeps its subscribers, so the same listeners run again on the next one-button popup unless
	/// they are removed or ClearDelegates runs.
	/// </summary>
	public void ButtonClick_1ButtonPopup() {
		DismissPopup();
		if(OnButtonClick_1ButtonPopup != null) {
			OnButtonClick_1ButtonPopup();
		}
	}
	
	public void Button1Click_2ButtonPopup() {
		DismissPopup();
		// The event's current delegate is passed by value, so ClearAndCall can null the field and
		// still invoke the captured listeners.
		ClearAndCall(OnButton1Click_2ButtonPopup);
	}

	public void Button2Click_2ButtonPopup() {
		DismissPopup();
		ClearAndCall(OnButton2Click_2ButtonPopup);
	}
	
	public void Button1Click_3ButtonPopup() {
		DismissPopup();
		ClearAndCall(OnButton1Click_3ButtonPopup);
	}

	public void Button2Click_3ButtonPopup() {
		DismissPopup();
		ClearAndCall(OnButton2Click_3ButtonPopup);
	}
	
	public void Button3Click_3ButtonPopup() {
		DismissPopup();
		ClearAndCall(OnButton3Click_3ButtonPopup);
	}
	
	/// <summary>
	/// After Yes or No, every event on the class is cleared, including those of other popup kinds
	/// still queued.
	/// </summary>
	public void ButtonYesClick_ConfirmationPopup() {
		DismissPopup();
		ClearAndCall(OnButtonYesClick_ConfirmationPopup);
	}
	
	public void ButtonNoClick_ConfirmationPopup() {
		DismissPopup();
		ClearAndCall(OnButtonNoClick_ConfirmationPopup);
	}
}
