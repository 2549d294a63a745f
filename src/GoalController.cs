/*
 * Reports whether a box sits on this goal tile through isColliding, which GameController polls to
 * detect a solved level. When a box enters, the goal plays the box's "place" animation, makes its
 * eyes glow and snaps its own first child's alpha to 0; when the box leaves, it restores alpha
 * 0.5. The "Fit" sound is muted for the first second, so boxes that start on goals make no sound.
 * While the player stands on the goal, the player's "Plane" child is hidden.
 */
using UnityEngine;
using System.Collections;

public class GoalController : MonoBehaviour {
	public bool isColliding;
	public bool justStarted;
	
	void Start(){
		isColliding = false;
		justStarted = true;
		Invoke("SoundReady", 1f);
	}
	
	public void OnTriggerEnter(Collider other){
		if(other.transform.tag == "Box"){
			int i = 1;
			// Walks from child index 1 upward to the first active child, skipping child 0.
			for(; !other.transform.GetChild(i).gameObject.active; i++){}
			
			// Skips restarting "place" if it is already running.
			if(!other.transform.GetChild(i).animation.IsPlaying("place")){
				if(!justStarted)
					AudioController.Play("Fit");
				other.transform.GetChild(i).animation.Play("place");
			}
			
			isColliding = true;
			
			foreach(EyeController EyeCntrl in other.GetComponentsInChildren<EyeController>()){
				EyeCntrl.Glow();
			}
			
			// Time 0 makes the colour change immediate.
			Hashtable ar = new Hashtable();
			ar.Add("r", 0.65f);
			ar.Add("g", 0.88f);
			ar.Add("b", 1f);
            ar.Add("a", 0f);
			ar.Add("time", 0f);
			iTween.ColorTo(transform.GetChild(0).gameObject, ar);
		}
		
		if(other.transform.tag == "Player"){
			other.transform.FindChild("Plane").renderer.enabled = false;
		}
	}
	
	public void OnTriggerExit(Collider other){
		// Only a box exit that follows a registered entry resets the goal, so a stray exit makes
		// no change.
		if(other.transform.tag == "Box" && isColliding){
			isColliding = false;
			Hashtable ar = new Hashtable();
			ar.Add("r", 0.65f);
			ar.Add("g", 0.88f);
			ar.Add("b", 1f);
            ar.Add("a", 0.5f);
			ar.Add("time", 0f);
			iTween.ColorTo(transform.GetChild(0).gameObject, ar);
			transform.GetComponentInChildren<PlatformLightEffect>().Change();	
		}
		
		if(other.transform.tag == "Player"){
			other.transform.FindChild("Plane").renderer.enabled = true;
		}
	}
	
	void SoundReady(){
		justStarted = false;
	}
}
