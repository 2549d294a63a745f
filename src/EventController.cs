using UnityEngine;

/// <summary>
/// Turns the back key and the application pause into events for the views.
/// </summary>
public class EventController : Singleton<EventController> {
	public delegate void SimpleDelegate();
	
	public event SimpleDelegate OnAndroidBackButton;
	public event SimpleDelegate OnPause;
	
	public bool CanPause = true;
	// False while a loading popup is up, so the back key does nothing.
	public bool Isworking = true;
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && Isworking)
		{
			Raise(OnAndroidBackButton);
		}
	}
	
	void OnApplicationPause(bool bPause)
	{
		if (bPause && CanPause)
		{
			Raise(OnPause);
		}
	}
	
	/// <summary>
	/// Views subscribe while active and stay subscribed when their scene goes, so handlers of
	/// destroyed objects are skipped.
	/// </summary>
	private void Raise(SimpleDelegate handlers)
	{
		if (handlers == null)
		{
			return;
		}
		foreach (SimpleDelegate handler in handlers.GetInvocationList())
		{
			if (handler.Target as Object != null)
			{
				handler();
			}
		}
	}
}
