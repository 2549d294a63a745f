/*
 * Calls the FastButNotFurious achievement when CheckTime runs no more than 40 seconds after this
 * component's Start, e.g. a start at 10 s and a check at 49 s.
 */
using UnityEngine;

public class FastButNotFurious : MonoBehaviour {
	
	private float m_fAchivCompleteTime;
	
	private float m_fStartTime;
	
	private void Start() {
		this.m_fStartTime = Time.time;
		this.m_fAchivCompleteTime = 40.0f;
	}
	
	public void CheckTime()
	{
		
		if((Time.time-this.m_fStartTime) <= this.m_fAchivCompleteTime )
		{
			Achievement.Instance.FastButNotFurious ();
		}
	}
}
