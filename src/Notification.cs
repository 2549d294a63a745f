/*
 * Shows queued messages one at a time in a panel that slides in from the top or bottom edge.
 * ShowNotification only appends to the queue, and Update starts the head message whenever none is
 * showing. Notify slides the panel in and schedules DismissNotification after TimeOnScreen
 * seconds. That method slides it back and drops the head, and one second later EndNotification
 * lets the next message start.
 */
using UnityEngine;
using System.Collections.Generic;

public class Notification : MonoBehaviour 
{
	public UIPanel NotificationPanel;
	public UILabel NotificationText;
	public float TimeOnScreen;

	public enum ANCHOR
	{
		TOP,
		BOTTOM
	}
	public ANCHOR IsAtTop;

	/// <summary>
	/// Stays true from Notify until EndNotification, so a queued message waits for the previous
	/// slide-out to finish.
	/// </summary>
	private bool m_bIsNotifying;

	private List<string> m_listNotifications;

	private Vector3 m_vec3StartPosition, m_vec3FinalPosition;

	private static Notification instance = null;
	public static Notification Instance {
		get{
			return instance;
		}
	}

	private void Awake ()
	{
		instance = this;
	}

	void Start () 
	{
		// A locked first shop item puts the panel at the top, and an unlocked one puts it at the
		// bottom; any inspector value is overwritten.
		if(!Shop.Instance.ListItems[0].Unlocked)
		{
			IsAtTop = ANCHOR.TOP;
		}else
		{
			IsAtTop = ANCHOR.BOTTOM;
		}

		if(IsAtTop == ANCHOR.TOP)
		{
			// Top mode parks the panel at local y 715 and aims 0.36 world units lower; bottom mode
			// aims 0.36 higher from where it already sits.
			NotificationPanel.transform.localPosition = new Vector3(0, 715f, 0);

			m_vec3StartPosition = NotificationPanel.transform.position;
			m_vec3FinalPosition = new Vector3(NotificationPanel.transform.position.x, NotificationPanel.transform.position.y - 0.36f, NotificationPanel.transform.position.z);
		}else
		{
			m_vec3StartPosition = NotificationPanel.transform.position;
			m_vec3FinalPosition = new Vector3(NotificationPanel.transform.position.x, NotificationPanel.transform.position.y + 0.36f, NotificationPanel.transform.position.z);
		}

		m_bIsNotifying = false;

		m_listNotifications = new List<string>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_listNotifications.Count != 0 && !m_bIsNotifying)
		{
			Notify(m_listNotifications[0]);
		}
	}

	private void Notify (string strNotificationText)
	{
		if(!m_bIsNotifying)
		{
			AudioController.Play("Reliquia");
			m_bIsNotifying = true;

			NotificationText.text = strNotificationText;

			iTween.MoveTo(NotificationPanel.gameObject, m_vec3FinalPosition, 0.50f);
			
			Invoke("DismissNotification", TimeOnScreen);
		}
	}

	public void ShowNotification (string strNotificationText)
	{
		m_listNotifications.Add(strNotificationText);
	}

	public void DismissNotification ()
	{
		iTween.MoveTo(NotificationPanel.gameObject, m_vec3StartPosition, 0.50f);
		m_listNotifications.Remove(m_listNotifications[0]);

		Invoke("EndNotification", 1.00f);
	}

	public void EndNotification ()
	{
		m_bIsNotifying = false;
	}
}
