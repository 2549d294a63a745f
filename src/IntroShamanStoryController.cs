using UnityEngine;

/// <summary>
/// First of the intro scenes after IntroStoryController: fades in, flashes a run of smoke clouds
/// while the shaman appears, fades to black and starts IntroMeteorStoryController.
/// </summary>
public class IntroShamanStoryController : GameView {
	
	private float m_fAlpha; //The alpha float used to fade to and from black screens
	public GameObject BlackScreen; //The black screen that is faded in and out
	public GameObject ShamanStone; //The Shaman stone
	public GameObject Shaman; //The Shaman
	public GameObject Cloud1; //Smoke Cloud in front of the shaman, large scale
	public GameObject Cloud2; //Smoke Cloud in front of the shaman, large scale
	public GameObject Cloud3; //Smoke Cloud in front of the shaman
	public GameObject Cloud4; //Smoke Cloud in front of the shaman
	public GameObject Cloud5; //Smoke Cloud in front of the shaman
	public GameObject Cloud6; //Smoke Cloud in front of the shaman
	public GameObject Cloud7; //Smoke Cloud in front of the shaman
	public GameObject Cloud8; //Smoke Cloud in front of the shaman
	/// <summary>
	/// Camera whose IntroMeteorStoryController is started when this scene ends.
	/// </summary>
	public GameObject CameraMeteor; //The camera with the Meteor story on it
		
	/** 
	 * This function executes when it is awoken and sets the Clouds to 0,0,0 in scale.
	 */ 
	private void Start () {
		// All clouds begin at zero scale; each step of the chain grows one cloud and shrinks the
		// one before it.
		Cloud1.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Cloud2.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Cloud3.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Cloud4.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Cloud5.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Cloud6.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Cloud7.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		Cloud8.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		// Set to 1 only here, so a replay fades from whatever value the last fade to black left.
		m_fAlpha = 1.0f;
	}
	
  	/**
	 * This function executes their override class that signals the start of a view,
	 * enables the camera and starts fading out the black screen.
	 */
  	public override void ActivateView()
  	{
		base.ActivateView();
		// The shaman is hidden until EndIntro, so it appears from under the large smoke clouds.
		Shaman.active = false;
		// The camera is enabled here because the scene is started from another script.
		GetComponent<Camera>().enabled = true;
		BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,m_fAlpha);
		m_fAlpha -= 0.1f;
		FadeScreen();
	}
	
	/**
	 * This function fades out the blackscreen until it is transparent.
	 * When the screen is transparent it executes the ScaleCloud3() function.
	 */ 
	private void FadeScreen () {
		// Lowers the overlay by 0.1 every 0.1 seconds until it is no longer above zero, then
		// starts the clouds.
		if(m_fAlpha > 0.0f)
		{
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,m_fAlpha);
			m_fAlpha -= 0.1f;
			Invoke("FadeScreen", 0.1f);
		}
		else {
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,0.0f);
			ScaleCloud3();
		}
	}
	/**
	 * This function executes after the black screen has faded out and begins an animation.
	 * The animation:
	 * In this function it scales the Cloud 3 object from (0,0,0) to a large size and calls ScaleCloud4().
	 */ 
	private void ScaleCloud3 () {
		// All the cloud steps are chained through oncomplete on this object, one at a time.
		iTween.ScaleTo(Cloud3, iTween.Hash("name", "ScaleCloud3", "scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.4f, "time",1.0f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud4", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function shrinks Cloud 3 to zero and scales Cloud4 to a large size, and calls ScaleCloud5().
	 */ 
	private void ScaleCloud4 () {
		// The step durations drop from 1.0 through 0.8, 0.7, 0.5 and 0.45 down to 0.2 seconds in
		// the second pass, so the cloud flashes speed up.
		iTween.ScaleTo(Cloud3, iTween.Hash("name", "ScaleBackCloud3", "scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.8));
		// Only the growing tween carries the oncomplete, so the next step waits for this cloud to
		// finish growing.
		iTween.ScaleTo(Cloud4, iTween.Hash("name", "ScaleCloud4","scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.4f, "time",0.8f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud5", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function shrinks Cloud 4 to zero and scales Cloud5 to a large size, and calls ScaleCloud6().
	 */ 
	private void ScaleCloud5 () {
		iTween.ScaleTo(Cloud4, iTween.Hash("name", "ScaleBackCloud4","scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.7f));
		iTween.ScaleTo(Cloud5, iTween.Hash("name", "ScaleCloud5","scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.4f, "time",0.7f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud6", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function shrinks Cloud 5 to zero and scales Cloud6 to a large size, and calls ScaleCloud7().
	 */		
	private void ScaleCloud6 () {
		iTween.ScaleTo(Cloud5, iTween.Hash("name", "ScaleBackCloud5","scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.5f));
		iTween.ScaleTo(Cloud6, iTween.Hash("name", "ScaleCloud6","scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.4f, "time",0.5f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud7", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function shrinks Cloud 6 to zero and scales Cloud7 to a large size, and calls ScaleCloud8().
	 */ 	
	private void ScaleCloud7 () {
		iTween.ScaleTo(Cloud6, iTween.Hash("name", "ScaleBackCloud6","scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.4f));
		iTween.ScaleTo(Cloud7, iTween.Hash("name", "ScaleCloud7","scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.4f, "time",0.45f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud8", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function shrinks Cloud 7 to zero and scales Cloud8 to a large size, and calls ScaleCloud3Again().
	 */ 
	private void ScaleCloud8 () {
		iTween.ScaleTo(Cloud7, iTween.Hash("name", "ScaleBackCloud7","scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.4f));
		iTween.ScaleTo(Cloud8, iTween.Hash("name", "ScaleCloud8","scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.4f, "time",0.4f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud3Again", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function shrinks Cloud 8 to zero and scales Cloud3 to a large size again, and calls ScaleCloud4Again().
	 */ 	
	private void ScaleCloud3Again () {
		iTween.ScaleTo(Cloud8, iTween.Hash("name", "ScaleBackCloud8","scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.35f));
		// Second pass over Clouds 3 to 8, using different tween names from the first pass.
		iTween.ScaleTo(Cloud3, iTween.Hash("name", "ScaleAgainCloud3", "scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.2f, "time",0.3f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud4Again", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function shrinks Cloud 3 to zero and scales Cloud4 to a large size again, and calls ScaleCloud5Again().
	 */ 	
	private void ScaleCloud4Again () {
		iTween.ScaleTo(Cloud3, iTween.Hash("name", "ScaleBackAgainCloud3", "scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.3f));
		iTween.ScaleTo(Cloud4, iTween.Hash("name", "ScaleAgainCloud4","scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.2f, "time",0.3f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud5Again", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function shrinks Cloud 4 to zero and scales Cloud5 to a large size again, and calls ScaleCloud6Again().
	 */ 	
	private void ScaleCloud5Again () {
		iTween.ScaleTo(Cloud4, iTween.Hash("name", "ScaleBackAgainCloud4","scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.25f));
		iTween.ScaleTo(Cloud5, iTween.Hash("name", "ScaleAgainCloud5", "scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.2f, "time",0.25f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud6Again", "oncompletetarget", this.gameObject));
	}

	/** 
	 * This function shrinks Cloud 5 to zero and scales Cloud6 to a large size again, and calls ScaleCloud7Again().
	 */ 	
	private void ScaleCloud6Again () {
		iTween.ScaleTo(Cloud5, iTween.Hash("name", "ScaleBackAgainCloud5","scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.2f));
		iTween.ScaleTo(Cloud6, iTween.Hash("name", "ScaleAgainCloud6", "scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.2f, "time",0.2f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud7Again", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function shrinks Cloud 6 to zero and scales Cloud7 to a large size again, and calls ScaleCloud8Again().
	 */ 			
	private void ScaleCloud7Again () {
		iTween.ScaleTo(Cloud6, iTween.Hash("name", "ScaleBackAgainCloud6","scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.2f));
		iTween.ScaleTo(Cloud7, iTween.Hash("name", "ScaleAgainCloud7", "scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.2f, "time",0.2f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "ScaleCloud8Again", "oncompletetarget", this.gameObject));
	}

	/** 
	 * This function shrinks Cloud 7 to zero and scales Cloud8 to a large size again, and calls ScaleCloud2.
	 */ 	
	private void ScaleCloud8Again () {
		iTween.ScaleTo(Cloud7, iTween.Hash("name", "ScaleBackAgainCloud7","scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.2f));
		iTween.ScaleTo(Cloud8, iTween.Hash("name", "ScaleAgainCloud8", "scale", new Vector3(50.0f, 43.0f, 1), "delay", 0.2f, "time",0.2f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "ScaleCloud2", "oncompletetarget", this.gameObject));
	}
	
	/** 
	 * This function shrinks Cloud 8 to zero and scales Cloud2, which is big smoke cloud, 
	 * and the scales back Cloud1 which is another smoke cloud in front of the Cloud2 and calls EndIntro().
	 */ 		
	private void ScaleCloud2 () {
		iTween.ScaleTo(Cloud8, iTween.Hash("name", "ScaleBackAgainCloud3", "scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.2f));
		// Cloud2 grows almost instantly (0.1 seconds) while Cloud1, the one in front, grows larger
		// over 0.5 seconds and drives the next step.
		iTween.ScaleTo(Cloud2, iTween.Hash("name", "ScaleCloud2", "scale", new Vector3(200.0f, 171.0f, 1), "delay", 0.2f, "time", 0.1f));
		iTween.ScaleTo(Cloud1, iTween.Hash("name", "ScaleCloud1","scale", new Vector3(300.0f, 257.0f, 1), "delay", 0.4f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack,"oncomplete", "EndIntro", "oncompletetarget", this.gameObject));
	}
	
	/**
	 * This function explodes and scales back Cloud1 and 2 after the ScaleCloud2 function and calls ShowScreen() after 1 second.
	 */ 
	private void EndIntro() {
		// The shaman is shown while Cloud1 and Cloud2 still cover the screen, then they shrink
		// away to reveal him.
		Shaman.active = true;
		iTween.ScaleTo(Cloud1, iTween.Hash("name", "ScaleBackCloud1","scale", new Vector3(0f, 0f, 0f), "delay", 0.2f, "time",0.2f));
		iTween.ScaleTo(Cloud2, iTween.Hash("name", "ScaleBackCloud2", "scale", new Vector3(0f, 0f, 0f), "delay", 0.4f, "time",0.2f));
		// Leaves 1 second to see the shaman before the fade to black starts.
		Invoke ("ShowScreen",1f);
	}
	/**
	 * This function fades the view into black if the view and calls DeactivateView.
	 */ 
	public void ShowScreen () {
		// Each pass raises alpha by 0.2 in total across its two increments, giving about five 0.1
		// second steps to black.
		m_fAlpha += 0.1f;
		if(m_fAlpha < 1.0f)
		{
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,m_fAlpha);
			m_fAlpha += 0.1f;
			Invoke("ShowScreen",0.1f);
		}
		else {
			BlackScreen.GetComponent<UISlicedSprite>().color = new Color(0.0f,0.0f,0.0f,1.0f);
			DeactivateView();
		}
	}
	
 	/**
     * This function Stops all the tweens and starts the next story which is the IntroStoryMeteor function in the other script.
	 */
  	public override void DeactivateView()
  	{
		base.DeactivateView();
		// Stops the cloud tweens by the names given in the chain, so none keeps running into the
		// next scene.
		iTween.StopByName("ScaleCloud3");
		iTween.StopByName("ScaleBackCloud3");
		iTween.StopByName("ScaleCloud4");
		iTween.StopByName("ScaleBackCloud4");
		iTween.StopByName("ScaleCloud5");
		iTween.StopByName("ScaleBackCloud5");
		iTween.StopByName("ScaleCloud6");
		iTween.StopByName("ScaleBackCloud6");
		iTween.StopByName("ScaleCloud7");
		iTween.StopByName("ScaleBackCloud7");
		iTween.StopByName("ScaleCloud8");
		iTween.StopByName("ScaleBackCloud8");
		iTween.StopByName("ScaleAgainCloud3");
		iTween.StopByName("ScaleBackAgainCloud3");
		iTween.StopByName("ScaleAgainCloud4");
		iTween.StopByName("ScaleBackAgainCloud4");
		iTween.StopByName("ScaleAgainCloud5");
		iTween.StopByName("ScaleBackAgainCloud5");
		iTween.StopByName("ScaleAgainCloud6");
		iTween.StopByName("ScaleBackAgainCloud6");
		iTween.StopByName("ScaleAgainCloud7");
		iTween.StopByName("ScaleBackAgainCloud7");
		iTween.StopByName("ScaleAgainCloud8");
		iTween.StopByName("ScaleBackAgainCloud3");
		iTween.StopByName("ScaleCloud2");
		iTween.StopByName("ScaleCloud1");
		iTween.StopByName("ScaleBackCloud1");
		iTween.StopByName("ScaleBackCloud2");
		// Handing over to the meteor scene is the last step, after every tween here has been
		// stopped.
		CameraMeteor.GetComponent<IntroMeteorStoryController>().ActivateView();
	}
}
