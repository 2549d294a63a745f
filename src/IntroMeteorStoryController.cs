using UnityEngine;

/// <summary>
/// Second intro scene, started by the shaman scene: fades in from black, grows and moves the
/// meteor, fades back to black and hands control to StoryView.
/// </summary>
public class IntroMeteorStoryController : GameView {
	
	public GameObject BlackScreen; //The black screen that is faded in/out constantly
	public GameObject Meteor; //The Meteor
	public GameObject CameraStory; //The Camera that has the StoryScript of the Intro meteor playing
	public Transform MeteorMoveTo; //The new position of the Meteor
	private Vector3 m_v3MeteorOriginalPosition; //The original position of the Meteor
	private Vector3 m_v3MeteorOriginalScale; //The original scale of the Meteor
	/// <summary>
	/// Alpha of the black overlay, from 1 (opaque) down to 0 (clear).
	/// </summary>
	private float m_fAlpha; //The float value that fades in/out the black screen
	
	/**
	 * This function executes when it is awoken. It intilises the original postitions and scale of the 
	 * Meteor.
	 */ 
	public void Start () {
		m_v3MeteorOriginalPosition = Meteor.transform.position;
		m_v3MeteorOriginalScale = Meteor.transform.localScale;
		// Set to 1 only here; each fade back to black leaves it near 1, which is the value the
		// next ActivateView starts from.
		m_fAlpha = 1.0f;
	}

	/*
	 * This function enables the camera and starts fading out the black screen.
	 */
	
  	public override void ActivateView()
  	{
		base.ActivateView();
		// The camera has to be enabled here, because the scene can be started from another script
		// without going through this object being shown.
		GetComponent<Camera>().enabled = true;
		BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,m_fAlpha);
		// The first step is drawn here, so FadeScreen continues from 0.9 and lowers it by 0.1
		// every 0.1 seconds, about one second in total.
		m_fAlpha -= 0.1f;
		FadeScreen();
	}
	
	/**
	 * This function fades out the blackscreen until it is transparent.
	 * When the screen is transparent it starts the meteor animation.
	 */ 
	private void FadeScreen () {
		// Stops once alpha is no longer above zero; with float steps of 0.1 the last value may be
		// slightly above or below zero.
		if(m_fAlpha > 0.0f)
		{
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,m_fAlpha);
			m_fAlpha -= 0.1f;
			Invoke("FadeScreen", 0.1f);
		}
		else {
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,0.0f);
			//Execute a scale and translation animation and will report to EndMeteor()
			//when the animation is complete
			iTween.ScaleTo(Meteor, iTween.Hash("name", "ScaleMeteor", "scale", new Vector3(600, 350, 1), "delay", 1, "time",8.0f, "easetype", iTween.EaseType.easeInOutSine));
			// The named tweens can be stopped with StopByName in DeactivateView without touching
			// other iTweens.
			iTween.MoveTo(Meteor, iTween.Hash("name","MoveMeteor", "position", MeteorMoveTo, "delay", 1, "time", 8.0f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "EndMeteor", "oncompletetarget", this.gameObject));
		}
	}
	
	/**
	 * This function fades the view into black if the view and calls DeactivateView.
	 */ 
	public void EndMeteor () {
		// Each pass raises alpha by 0.2 in total across its two increments, so fading back to
		// black takes about five 0.1 second steps.
		m_fAlpha += 0.1f;
		if(m_fAlpha < 1.0f)
		{
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,m_fAlpha);
			m_fAlpha += 0.1f;
			Invoke("EndMeteor",0.1f);
		}
		else {
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,1.0f);
			DeactivateView();
		}
	}
	
 	/**
     * This function Deactivates the view, resets the Meteor to it's original position and scale and ends the story.
     */
  	public override void DeactivateView()
  	{
		base.DeactivateView();
		Meteor.transform.position = m_v3MeteorOriginalPosition;
		Meteor.transform.localScale = m_v3MeteorOriginalScale;
		// The meteor tweens are stopped by name after the transform reset, so no pending tween
		// moves it off its restored position.
		iTween.StopByName("ScaleMeteor");
		iTween.StopByName("MoveMeteor");
    	CameraStory.GetComponent<StoryView>().StoryEnd();
	}
}
