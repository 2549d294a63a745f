using UnityEngine;

/// <summary>
/// Plays the ending: a glow flares and fades, then the laser and this camera travel to the meteor,
/// the meteor breaks, an explosion grows, and control returns to StoryView.
/// </summary>
public class EndingStoryController : GameView {
	
	private Vector3 m_v3LaserOriginalPosition; //The Original position of the Laser
	public Transform EndingMoveTo; //The End position for the Ending
	public Transform LaserMoveTo; //The End position for the Laser
	public GameObject CameraStory; //The Camera Ending script
	public GameObject Explosion; //The Explosion the meteor makes in the animation
	public GameObject Meteor; //The Meteor before it is hit
	public GameObject MeteorDestoyed; //The Meteor after it is hit
	public GameObject Bright; //The light that appears behind the laser and shines on the screen
	public GameObject Laser; //The laser
	
	/**
	 * This function executes when it is awaken. It scales the Explosion and places it in position.
	 */ 	
	public void Start () {
		// Explosion and Bright start at zero scale so the ScaleTo tweens grow them from nothing.
		Explosion.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Explosion.active = false;
		Bright.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Bright.active = false;
		Laser.active = false;
		MeteorDestoyed.active = false;
		// Captured once so DeactivateView can put the laser back after MoveCam has moved it.
		m_v3LaserOriginalPosition = Laser.transform.position;
	}
		
  	/** 
     * Activates the animation, the animation of the ending.
     */
  	public override void ActivateView()
  	{
		base.ActivateView();
		// The meteor is shown and the laser and broken meteor hidden again on every activation,
		// because a replay starts from the state the previous run left behind.
		Bright.active = true;
		Meteor.active = true;
		Laser.active = false;
		MeteorDestoyed.active = false;
		// Each step of the sequence is chained by iTween's oncomplete on this object: Shine, then
		// MoveCam, MeteorDestruction, Explode and EndStory.
		iTween.ScaleTo(Bright, iTween.Hash("scale", new Vector3(500f, 500.0f, 1.0f), "delay", 0.4f, "time",2.0f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "Shine", "oncompletetarget", this.gameObject));
	}
	
	/**
	 * This function scales the Bright back to its original and position in the center.
	 * When completed it calls the MoveCam function.
	 */ 		
	private void Shine () {
		// Shrinks the glow back to zero over 2 seconds before the laser appears.
		iTween.ScaleTo(Bright, iTween.Hash("scale", new Vector3(0.0f, 0.0f, 0.0f), "delay", 0f, "time",2.0f, "easetype", iTween.EaseType.linear, "oncomplete", "MoveCam", "oncompletetarget", this.gameObject));
	}
	
	/**
	 * This function executes the animation, scales the Laser, moves the Laser to the position of the Meteor and moves the 
	 * camera towards the meteor.
	 * When completed, it calls the MeteorDestruction function.
	 */ 
	private void MoveCam () {
		Laser.active = true;
		// The laser is reset to zero scale on each run so it grows from nothing even after an
		// earlier playthrough.
		Laser.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		iTween.ScaleTo(Laser, iTween.Hash("scale", new Vector3(196.0f, 149.0f, 1.0f), "delay", 0.4f, "time",8.0f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Laser, iTween.Hash("position", LaserMoveTo, "delay", 0.4f, "time", 8.0f, "easetype", iTween.EaseType.easeInOutSine));
		// The camera tween is given a 0.2 second delay rather than the laser's 0.4, and only it
		// carries the oncomplete, so MeteorDestruction fires when the camera arrives (0.2 + 8
		// seconds).
		iTween.MoveTo(this.gameObject, iTween.Hash("position", EndingMoveTo, "delay", 0.2f, "time", 8.0f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "MeteorDestruction", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function activates the MeteorDestoyed ( which by default in on inactive) and then calls the function Explode
	 * it basically lets he explosion the Meteor produces to last a bit and then explode.
	 */ 
	private void MeteorDestruction() {
		MeteorDestoyed.active = true;
		// The broken meteor stays visible for 2 seconds before the explosion starts.
		Invoke("Explode",2f);
	}
	
	/**
	 * This function initialises the Explosion to expand to 2000 in x and y, deactivates the Meteor and the Laser
	 * and when the explosion is complete it calls the EndStory.
	 */
	private void Explode () {
		Explosion.active = true;
		iTween.ScaleTo(Explosion, iTween.Hash("scale", new Vector3(2000.0f, 2000.0f, 1.0f), "delay", 0f, "time",1.0f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "EndStory", "oncompletetarget", this.gameObject));
		// The intact meteor and the laser are hidden in the same frame the explosion begins, so
		// they disappear behind it.
		Meteor.active = false;
		Laser.active = false;
	}
	
	/** 
	 * This function deactivates the Explosion and the settles the meteor down for when the newgame begins. It deactivates the Story
	 * after 2 seconds of this animation taking place.
	 */ 
	private void EndStory () {
		Explosion.active = false;
		MeteorDestoyed.active = false;
		// Waits 2 seconds on the settled scene before leaving the view.
		Invoke("DeactivateView",2f);
	}
	
 	/**
     * This function Deactivates the view and calls the StoryEnd() function
     */
  	public override void DeactivateView()
  	{
		base.DeactivateView();
		Explosion.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Bright.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		// Stops this story's iTweens only, so the paused main menu camera tween is still there for
		// Resume by name.
		iTween.Stop (gameObject);
		iTween.Stop (Bright);
		iTween.Stop (Laser);
		iTween.Stop (Explosion);
		iTween.Resume("MoveMainMenuCamera");
		// Restores the laser position recorded in Start so the next run begins from the same
		// place.
		Laser.transform.position = m_v3LaserOriginalPosition;
    	CameraStory.GetComponent<StoryView>().StoryEnd();
	}
}
