using UnityEngine;

/// <summary>
/// First intro scene: fades in, grows and moves the meteor while the text container grows, fades to
/// black, then starts IntroShamanStoryController.
/// </summary>
public class IntroStoryController : GameView {
	
	public GameObject BlackScreen; //The Blackscreen that is used to fade to and from black
	public GameObject Meteor; //The Meteor
	public GameObject CameraShaman; //The Camera with the IntroShamanStory script attach
	public Transform MeteorMoveTo; //The new position of the meteor 
	private Vector3 m_v3MeteorOriginalPosition; //The original position of the Meteor
	private Vector3 m_v3MeteorOriginalScale; //The original scale of the Meteor
	/// <summary>
	/// Text container, scaled up together with the meteor.
	/// </summary>
	public GameObject Container; //The Text meshes, the contents written before the ending starts
	private Vector3 m_v3ContainerOriginalScale; //The original scale of the Text mesh containers
	private float m_fAlpha; //float used to fade the screen to and from black
	
	/**
	 * This function executes when it is awoken, it intialises the original position and original scales of the assets.
	 */ 
	public void Start () {
		m_v3MeteorOriginalPosition = Meteor.transform.position;
		m_v3MeteorOriginalScale = Meteor.transform.localScale;
		m_v3ContainerOriginalScale = Container.transform.localScale;
		// Set to 1 only here, so a replay fades from whatever value the last fade to black left.
		m_fAlpha = 1.0f;
	}

  	/** 
     * This fucntion activates the view and that begins the animation.
     */
  	public override  void ActivateView()
  	{
		base.ActivateView();
		BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,m_fAlpha);
		// The first step is drawn here, so FadeScreen continues from 0.9 in 0.1 steps every 0.1
		// seconds.
		m_fAlpha -= 0.1f;
		FadeScreen();
	}
	
	/**
	 * This function fades out the blackscreen until it is transparent.
	 * When the screen is transparent it starts the meteor and text animation.
	 */ 
	private void FadeScreen () {
		if(m_fAlpha > 0.0f)
		{
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,m_fAlpha);
			m_fAlpha -= 0.1f;
			Invoke("FadeScreen", 0.1f);
		}
		else {
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,0.0f);
			//Execute a scale and translation animation and will report to EndIntro()
			//when the animation is complete
			iTween.ScaleTo(Meteor, iTween.Hash("name", "SaceMeteor", "scale", new Vector3(300, 175, 1), "delay", 1, "time",8.0f, "easetype", iTween.EaseType.easeInOutSine));
			// The text grows only to 1.2 times while the meteor grows to 300 by 175, and both run
			// for the same 8 seconds.
			iTween.ScaleTo(Container, iTween.Hash("name", "ScaleContainer", "scale", new Vector3(1.2f, 1.2f, 1), "delay", 1, "time",8.0f, "easetype", iTween.EaseType.easeInOutSine));
			// Only the move tween carries the oncomplete, so the fade to black starts when the
			// meteor arrives.
			iTween.MoveTo(Meteor, iTween.Hash("name","MoveMeteor", "position", MeteorMoveTo, "delay", 1, "time", 8.0f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "EndIntro", "oncompletetarget", this.gameObject));
		}
	}
	
	/**
	 * This function fades the view into black if the view and calls DeactivateView.
	 */ 
	public void EndIntro () {
		// Each pass raises alpha by 0.2 in total across its two increments, so about five 0.1
		// second steps reach black.
		m_fAlpha += 0.1f;
		if(m_fAlpha < 1.0f)
		{
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,m_fAlpha);
			m_fAlpha += 0.1f;
			Invoke("EndIntro",0.1f);
		}
		else {
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,1.0f);
			DeactivateView();
		}
	}
	
 	/**
     * This function Deactivates the view, resets the Meteor to it's original position and activates the next story
	 * which is the IntroStoryShaman.
     */
  	public override  void DeactivateView()
  	{
		base.DeactivateView();
		Meteor.transform.position = m_v3MeteorOriginalPosition;
		Meteor.transform.localScale = m_v3MeteorOriginalScale;
		// The meteor and text are reset while the screen is black, so the change is not seen.
		Container.transform.localScale = m_v3ContainerOriginalScale;
		iTween.StopByName("SaceMeteor");
		iTween.StopByName("ScaleContainer");
		iTween.StopByName("MoveMeteor");
    	// Starting the shaman scene is the last step, after this scene's tweens are stopped.
    	CameraShaman.GetComponent<IntroShamanStoryController>().ActivateView();
	}
}
