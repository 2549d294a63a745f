/*
 * Decides whether the player stands next to a box with a goal directly behind it, and sets IsReady
 * when it does. CheckAchievement casts four rays of length 2 from the player, along +z, -z, -x and
 * +x. In each direction it needs one box hit and one goal hit whose positions are about one unit
 * apart, with the goal farther from the player. In this code IsReady is only set true when such a
 * pair is found, and only set false while the player is moving. After the checks, the MoonWalker
 * achievement is called whenever m_bIsDone was set through IsDone.
 */
using UnityEngine;

public class CheckVicinity : MonoBehaviour {
	
	public bool IsReady;
	
	private bool m_bIsPossible;
	
	private bool m_bIsDone;
	
	public void IsDone(bool status){
		this.m_bIsDone=status;
	}
	
	

	public void CheckAchievement()
	{	
		// This result from GameController gates all four directions below.
		this.m_bIsPossible=GameObject.Find("GameController").GetComponent<GameController>().CheckBoxForAchievement();
		
		// While the player moves, the state is cleared and no rays are cast, though m_bIsPossible
		// has already been refreshed above.
		if(this.gameObject.GetComponent<PlayerController>().IsMoving)
		{
			IsReady = false;
			this.m_bIsDone=false;
			return;
		}
		float box=0f;
		float goal=0f;
		bool b=false;
		bool g=false;
		
		
		// Each hit of a tag toggles that tag's flag and stores the latest position, so two boxes
		// or two goals on one ray leave it false. On +z, a box at z=5 and a goal at z=6 give
		// goal-box = 1, which lies inside (0.9, 1.1).
		RaycastHit[] hits = Physics.RaycastAll(this.transform.position, new Vector3(0, 0, 1), 2.0F);
		foreach(RaycastHit hit in hits) {
			if (hit.transform.tag == "Box") {
				if (!b) {
					b = true;
					box=hit.transform.position.z;
				} else {
					b=false;
				}
			}
			
			if (hit.transform.tag=="Goal"){
				if(!g){
					g=true;
					goal=hit.transform.position.z;
				}
				else
				{
					g=false;
				}
			}
		}
		if(b && g && ( goal-box)>0.9f && (goal-box)<1.1f && this.m_bIsPossible)
		{
			IsReady=true;
		}
		
		
		// Each direction is looked at on its own, so no hit carries over into the next one.
		b=false;
		g=false;
		RaycastHit[] hits1 = Physics.RaycastAll(this.transform.position, new Vector3(0,0,-1), 2.0F);
		foreach(RaycastHit hit in hits1) {
			if (hit.transform.tag == "Box") {
				if (!b) {
					b = true;
					box=hit.transform.position.z;
				} else {
					b=false;
				}
			}
			
			if (hit.transform.tag=="Goal"){
				if(!g){
					g=true;
					goal=hit.transform.position.z;
				}
				else
				{
					g=false;
				}
			}
		}
		// On -z the goal must lie about one unit below the box, so goal-box has to fall in (-1.1,
		// -0.9).
		if(b && g && ( goal-box)>-1.1f && (goal-box)<-0.9f && this.m_bIsPossible)
		{
			IsReady=true;
		}
		
		
		b=false;
		g=false;
		// The x rays use x positions, with the same negative window on -x and the positive window
		// on +x.
		RaycastHit[] hits2 = Physics.RaycastAll(this.transform.position, new Vector3(-1,0,0), 2.0F);
		foreach(RaycastHit hit in hits2) {
			if (hit.transform.tag == "Box") {
				if (!b) {
					b = true;
					box=hit.transform.position.x;
				} else {
					b=false;
				}
			}
			
			if (hit.transform.tag=="Goal"){
				if(!g){
					g=true;
					goal=hit.transform.position.x;
				}
				else
				{
					g=false;
				}
			}
		}
		if(b && g && ( goal-box)>-1.1f && (goal-box)<-0.9f && this.m_bIsPossible)
		{
			IsReady=true;
		}
		
		
		b=false;
		g=false;
		RaycastHit[] hits3 = Physics.RaycastAll(this.transform.position, new Vector3(1,0,0), 2.0F);
		foreach(RaycastHit hit in hits3) {
			if (hit.transform.tag == "Box") {
				if (!b) {
					b = true;
					box=hit.transform.position.x;
				} else {
					b=false;
				}
			}
			
			if (hit.transform.tag=="Goal"){
				if(!g){
					g=true;
					goal=hit.transform.position.x;
				}
				else
				{
					g=false;
				}
			}
		}
			if(b && g && ( goal-box)>0.9f && (goal-box)<1.1f && this.m_bIsPossible)
		{
			IsReady=true;
		}
		
		
		// This depends only on the flag set through IsDone, not on IsReady.
		if(this.m_bIsDone)
		{
			Achievement.Instance.MoonWalker ();
		}
		
	}
}
