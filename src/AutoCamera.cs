	/*
	 * Moves a scrolling view onto panels from PanelList and keeps a page marker in step with the
	 * panel it is nearest. Each frame, Update finds the panel closest to this transform and tells
	 * the MarkerPageManager whose GameObject is named after ID to light that index. StopAjustment
	 * records the time, the current panel and the position; AjustNow, called later, treats a
	 * short, fast move as a flick toward the neighbouring side, otherwise keeps the closest panel,
	 * then tweens there. LastPanelSaw picks the starting panel from the current level, and Start
	 * calls it so the closest panel is set before Update first runs.
	 */
	using UnityEngine;
using System.Collections.Generic;

public class AutoCamera : MonoBehaviour
{
	/// <summary>
	/// Each member name is also the GameObject name that ID.ToString() is looked up by, so the two
	/// must match exactly.
	/// </summary>
	public enum MARKERMANAGER_ID
	{
		MarkerPageManagerAchievement,
		MarkerPageManagerLevel
	}
	
	public List<Transform> PanelList;
	
	private Transform m_tClosestPanel;
	private Transform m_tCurrentPanel;
	private float m_fTouchTime;
	private Vector3 m_v3ClickPosition;
	private int m_iMarkerIndex;

	public float TimeThreshold = 0.5f;
	public float DragThreshold = 20f;
	
	public MARKERMANAGER_ID ID;
	
	public void Start()
	{
		LastPanelSaw();
	}
	
	// Update is called once per frame
	public void Update()
	{
		GameObject markerManager;

		markerManager = GameObject.Find(ID.ToString());

		for( int i = 0; i < PanelList.Count; i++ )
		{
			// The search starts from the previous closest panel, so that field must already be
			// set; LastPanelSaw does this in Start.
			if(Vector3.Distance(transform.localPosition, PanelList[ i ].localPosition ) < Vector3.Distance(transform.localPosition, m_tClosestPanel.localPosition) )
			{
				m_tClosestPanel = PanelList[ i ];
			}
		}

		// A second pass maps the chosen Transform back to its list index, which is what the marker
		// manager takes.
		for( int i = 0; i < PanelList.Count; i++ )
		{		
			if( m_tClosestPanel == PanelList[ i ] )
			{
				markerManager.GetComponent<MarkerPageManager>().ActivatingCurrentMarker(i);
			}
		}
	}
	
	public void AjustNow()
	{

		// A flick only counts if AjustNow comes within TimeThreshold seconds of StopAjustment and
		// the x move exceeds DragThreshold; otherwise the target is whatever Update last found.
		if(Time.time - m_fTouchTime <= TimeThreshold)
		{
			if(Mathf.Abs(m_v3ClickPosition.x - transform.localPosition.x) > DragThreshold)
			{
				m_tClosestPanel = m_tCurrentPanel;
				
				var bFirst = true;

				// Example: current panel at x 0, panels at -400, 0 and 400; moving from 0 to -30
				// inside 0.5 s picks among panels with x below 0, giving -400. With no panel on
				// that side the current panel stays the target.
				if(m_v3ClickPosition.x > transform.localPosition.x)
				{	
					for( int i = 0; i < PanelList.Count; i++ )
					{
						if( PanelList[ i ].localPosition.x < m_tCurrentPanel.localPosition.x )
						{

							if(bFirst)
							{
								m_tClosestPanel = PanelList[i];
								bFirst = false;
							}
					
							if(Vector3.Distance(transform.localPosition, PanelList[ i ].localPosition ) < Vector3.Distance(transform.localPosition, m_tClosestPanel.localPosition) )
							{
								m_tClosestPanel = PanelList[ i ];
							}
						}
					}
				}
				else if(m_v3ClickPosition.x < transform.localPosition.x)
				{
					for( int i = 0; i < PanelList.Count; i++ )
					{
						if( PanelList[ i ].localPosition.x > m_tCurrentPanel.localPosition.x )
						{
							if(bFirst)
							{
								m_tClosestPanel = PanelList[i];
								bFirst = false;
							}
					
							if(Vector3.Distance(transform.localPosition, PanelList[ i ].localPosition ) < Vector3.Distance(transform.localPosition, m_tClosestPanel.localPosition) )
							{
								m_tClosestPanel = PanelList[ i ];
							}
						}
					}
				}
			}
		}
		// The tween is named "autocamera"; it runs even without a flick, snapping back to the
		// nearest panel.
		iTween.MoveTo( gameObject, iTween.Hash( "name", "autocamera"
				                                       , "position", m_tClosestPanel
				                                       , "speed", 5f
				                                       , "easetype", iTween.EaseType.easeOutSine ) );
		
	}
	
	public void StopAjustment()
	{
		m_fTouchTime = Time.time;
		m_tCurrentPanel = m_tClosestPanel;
		m_v3ClickPosition = transform.localPosition;
	}
	
	public void LastPanelSaw()
	{
		// Integer division of the level value by levels per page gives the page; e.g. level 25
		// with 20 per page gives 1. It must be a valid PanelList index.
		int i = (int)Level.Instance.CurrentLevel / SelectLevelView.instance.NumberOfLevels;

		m_tClosestPanel = PanelList[ i ];
		m_tCurrentPanel = PanelList[ i ];
		m_iMarkerIndex = i;
		transform.position = m_tClosestPanel.position;
		
		GameObject markerManager;
		
		markerManager = GameObject.Find(ID.ToString());
		
		markerManager.GetComponent<MarkerPageManager>().ActivatingCurrentMarker(m_iMarkerIndex);
	
	}

}
