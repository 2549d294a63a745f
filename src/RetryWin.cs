/*
 * Retries after a win; in 24-hour mode the button deactivates itself at Start.
 */
using UnityEngine;

public class RetryWin : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		if( Level.Instance.GameMode == Level.eGAME_MODE.HOURS24 )
			{
			gameObject.SetActiveRecursively(false);
			}
	}
	
	public void OnClick()
	{
		Level.Instance.RetryLevelWin();
	}
}
