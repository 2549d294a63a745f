/*
 * Builds the row of page markers laid out by a UITable and picks which one is lit. AddMarkerPage
 * takes a marker from the pool, parents it here, repositions the table and recentres the row;
 * ActivatingCurrentMarker lights the marker at one index and turns the rest off.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarkerPageManager : MonoBehaviour
{
	private int iNumberOfMarkers;
	public List<GameObject> MarkerList;
	public GameObject MarkerPage;
	

	public void AddMarkerPage()
	{
		var tMarkerPage = ObjectPoolController.Instantiate(MarkerPage,Vector3.zero,Quaternion.identity);
		MarkerList.Add(tMarkerPage);
		tMarkerPage.transform.parent=transform;
		tMarkerPage.transform.localScale=new Vector3(1,1,1);
			iNumberOfMarkers++;
			
		gameObject.GetComponent<UITable>().Reposition();
		
		Organizer();
			
	}
	
	private void Organizer()
	{
		for (int i =0; i < MarkerList.Count; i++)
			{
			MarkerList[i].GetComponent<ActivateMarkerPage>().Deactivate();
			}
		
		// Resets to the first marker lit, so MarkerList must hold at least one entry.
		MarkerList[0].GetComponent<ActivateMarkerPage>().Activate();
			
		// The row moves left by half the first-to-last span plus half a marker, the table padding
		// and 18; e.g. markers at 0, 40 and 80 give span 80, so a shift of -40 minus the rest.
		float tWidth = MarkerList[MarkerList.Count-1].transform.localPosition.x - MarkerList[0].transform.localPosition.x;
			transform.localPosition = new Vector3(-tWidth/2 - MarkerList[0].transform.localScale.x/2  - gameObject.GetComponent<UITable>().padding.x - 18,transform.localPosition.y,transform.localPosition.z);
	}
	
	public void ActivatingCurrentMarker( int position )
	{
		for (int i =0; i < MarkerList.Count; i++)
			{
			if( position == i )
				{
				// An index outside the list turns every marker off.
				MarkerList[position].GetComponentInChildren<ActivateMarkerPage>().Activate();
				} else
				{
				MarkerList[i].GetComponentInChildren<ActivateMarkerPage>().Deactivate();
				}
			}
	}
}
