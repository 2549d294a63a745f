using UnityEngine;

public class ActivateMarkerPage : MonoBehaviour
{
	public GameObject MarkerPage;
	
	/// <summary>
	/// Toggles one page marker. MarkerPageManager keeps at most one switched on.
	/// </summary>
	public void Activate()
	{
		MarkerPage.active = true;
	}
	
	public void Deactivate()
	{
		MarkerPage.active = false;
	}
}
