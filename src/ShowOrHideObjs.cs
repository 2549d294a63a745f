/*
 * Hide deactivates this object and all its children.
 */
using UnityEngine;

public class ShowOrHideObjs : MonoBehaviour
{
	public bool HideOnIOs;
	public bool HideOnAndroid;
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
}
