/*
 * Base view that turns the Camera and UICamera on its object on or off, and subscribes
 * AndroidBackButton to the back event only while active; subclasses override these virtual hooks.
 */
using UnityEngine;

public class GameView : MonoBehaviour
{
	/// <summary>
	/// Starts true, so ActivateView does nothing until DeactivateView has run; the flag keeps the
	/// back handler from being added or removed twice.
	/// </summary>
	private bool m_bActive = true;
	public virtual void ActivateView()
	{
		if(m_bActive == false)
			{
			Camera cam = GetComponent<Camera>();
			UICamera ui = GetComponent<UICamera>();
			if(cam != null)
				{
				cam.enabled = true;
				}
			
			if(ui != null)
				{
				ui.enabled = true;
				}
			
			m_bActive = true;
			
			
			
			EventController.Instance.OnAndroidBackButton +=AndroidBackButton;
			}
	}
	
	public virtual void DeactivateView()
	{
		if( m_bActive == true )
			{
			Camera cam = GetComponent<Camera>();
			UICamera ui = GetComponent<UICamera>();

			if( cam != null )
				{
				cam.enabled = false;
				}
			
			if( ui != null )
				{
				ui.enabled = false;
				}
			
			m_bActive = false;
			
			
			
			EventController.Instance.OnAndroidBackButton -=AndroidBackButton;
			}
	}
	
	public virtual void AndroidBackButton()
		{
		}
}
