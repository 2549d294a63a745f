using UnityEngine;

/// <summary>
/// Plays the game over sequence: the camera and meteor move together, the meteor hits Earth, an
/// explosion grows, and Earth is replaced by its destroyed version.
/// </summary>
public class GameOverStoryController : GameView {
	
	private Vector3 m_v3OriginalGameOverPosition; //The original position of the Game over camera
	private Vector3 m_v3MeteorOriginalPosition; //The original position of the Meteor
	public Transform GameOverMoveTo; // New position of the Game Over camera
	public GameObject Meteor; //Meteor gameobject
	public Transform MeteorMoveTo1;
	public GameObject Earth; //Earth before it is hit
	public GameObject EarthDestroyed;  //EartH after it is hit
	public GameObject Explosion; //Explosion particle
	public GameObject CameraStory; //Reference to the cameraStory script
	
	/**
	 * This function works when it is awake. It sets the initial states of the story.
	 */ 
	public void Start () {
		m_v3MeteorOriginalPosition = Meteor.transform.position;
		// The explosion is kept active at zero scale rather than hidden, so CollisionExplosion
		// only has to scale it up.
		Explosion.active = true;
		Explosion.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Meteor.active = true;
		Earth.active = true;
	}
	
  	/** 
     * Activates the animation.
     */
  	public override void ActivateView()
  	{
		base.ActivateView();
		EarthDestroyed.active = false;
		// EndStory hid the meteor and Earth; a replay shows them again, or the meteor's tween
		// never runs and the story never ends.
		Meteor.active = true;
		Earth.active = true;
		// The camera takes 8 seconds and the meteor 10, both after a 1.5 second delay, so the
		// camera settles 2 seconds before the impact.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", GameOverMoveTo, "delay", 1.5f, "time", 8.0f, "easetype", iTween.EaseType.easeInOutSine));
		// Only the meteor tween carries the oncomplete, so the explosion is timed to the meteor
		// arriving.
		iTween.MoveTo(Meteor, iTween.Hash("position", MeteorMoveTo1, "delay", 1.5f, "time", 10.0f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "CollisionExplosion", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function creates the Explosion animation and ends the animation in 2 seconds by deactivating this view.
	 */
	private void CollisionExplosion() {
		// Grows the explosion to 1000 over 1 second, then EndStory swaps Earth for its destroyed
		// version.
		iTween.ScaleTo(Explosion, iTween.Hash("scale", new Vector3(1000.0f, 1000.0f, 1.0f), "delay", 0f, "time",1.0f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "EndStory", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function ends the story by deactivating the earth, the meteor and the explosion, activating the destroyed earth and
	 * then starting a timer.
	 */
	private void EndStory () {
		Meteor.active = false;
		Earth.active = false;
		EarthDestroyed.active = true;
		Explosion.active = false;
		// The destroyed Earth is shown for 2 seconds before the view closes.
		Invoke("DeactivateView", 2f);
	}
	
 	/**
     * This function Deactivates the view and calls the StoryEnd() function
     */
  	public override void DeactivateView()
  	{
		base.DeactivateView();
		// Returns the meteor to its Start position and the explosion to active at zero scale,
		// matching the state Start set up for the next run.
		Meteor.transform.position = m_v3MeteorOriginalPosition;
		Explosion.active = true;
		Explosion.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		// Stops this story's iTweens only, then resumes the paused main menu camera tween by name.
		iTween.Stop(gameObject);
		iTween.Stop(Meteor);
		iTween.Stop(Explosion);
		iTween.Resume("MoveMainMenuCamera");
    	CameraStory.GetComponent<StoryView>().StoryEnd();
	}
}
