/*
 * Shows a two-image tutorial that loops by crossfading, with one image pair for the 24-hour game
 * mode and another for all other modes. Awake hides the pair that belongs to the other mode and
 * sets the localized text. It also deactivates the whole object if the tutorial for the current
 * mode was already finished. Update waits HoldTime seconds, then fades the hidden image in over
 * the shown one; once it passes 0.9 alpha the two images swap and the hold restarts. IsDone
 * disables the camera and the child collider and saves completion to PlayerPrefs, so later Awake
 * calls hide the tutorial.
 */
using UnityEngine;

public class FirstTutorial : MonoBehaviour {

	public UISprite Tutorial1;
	
	public UISprite Tutorial2;
	
	public UISprite Tutorial24h1;
	
	public UISprite Tutorial24h2;
	
	public float FadeTime;
	
	public float HoldTime;
	
	public UILabel Text;
	
	private bool m_bIsFade;
	
	private float m_fFinalTime;
	
	void Awake(){
		// m_fFinalTime marks when the current hold began, so the first fade starts HoldTime
		// seconds after Awake.
		this.m_fFinalTime = Time.time;
		if(Level.Instance.GameMode != Level.eGAME_MODE.HOURS24){
			this.Tutorial24h1.alpha = 0;
			this.Tutorial24h2.alpha = 0;
			this.Text.text = Localization.instance.Get("Tutorial");
			if(PlayerPrefs.GetInt("FirstTutorial",0)==1)
				this.gameObject.SetActiveRecursively(false);
		}
		else
		{
			this.Tutorial1.alpha = 0;
			this.Tutorial2.alpha = 0;
			this.Text.text = Localization.instance.Get("Tutorial24h");
			if(PlayerPrefs.GetInt("FirstTutorial24h",0)==1)
				this.gameObject.SetActiveRecursively(false);
		}
	}
	
	
	public void IsDone()
	{
		// The object stays active, so Update keeps running after this.
		this.GetComponent<Camera>().enabled = false;
		this.GetComponentInChildren<BoxCollider>().enabled=false;
		if(Level.Instance.GameMode != Level.eGAME_MODE.HOURS24){
			PlayerPrefs.SetInt("FirstTutorial",1);
		}
		else
		{
			PlayerPrefs.SetInt("FirstTutorial24h",1);
		}
	}
	
	void Update () {
		if(Level.Instance.GameMode != Level.eGAME_MODE.HOURS24){
			if(Time.time - this.m_fFinalTime > this.HoldTime)
			{
				// m_bIsFade records which image shows, so the fade direction alternates each
				// cycle.
				if(this.Tutorial1.alpha != 0 && !m_bIsFade)
				{
					// FadeTime divides the speed, so a larger FadeTime gives a slower fade;
					// FadeTime 5 gives speed 1.
					this.Tutorial2.alpha = iTween.FloatUpdate (this.Tutorial2.alpha, 1, 5.0f/this.FadeTime);
					// Snaps to full alpha at 0.9 so the fade ends promptly. It then puts the
					// hidden image on top, so that it fades in over the shown one.
					if(Tutorial2.alpha > 0.9)
					{
						this.m_fFinalTime = Time.time;
						this.Tutorial2.alpha = 1;
						this.Tutorial1.alpha = 0;
						this.m_bIsFade = true;
						this.Tutorial1.depth = 10;
						this.Tutorial2.depth = 1;
					}
				}
				else
				{
					// This branch runs when Tutorial1 starts at alpha 0 or after a swap to
					// Tutorial2, and it fades Tutorial1 back in.
					this.Tutorial1.alpha = iTween.FloatUpdate (this.Tutorial1.alpha, 1, 5.0f/this.FadeTime);
					if(Tutorial1.alpha>0.9)
					{
						this.m_fFinalTime = Time.time;
						this.Tutorial1.alpha = 1;
						this.Tutorial2.alpha = 0;
						this.m_bIsFade = false;
						this.Tutorial2.depth = 10;
						this.Tutorial1.depth = 1;
					}
				}
			}
		}
		else
		{
			if(Time.time - this.m_fFinalTime > this.HoldTime)
			{
				// Same alternation as above, using the 24-hour pair of images.
				if(this.Tutorial24h1.alpha != 0 && !m_bIsFade)
				{
					this.Tutorial24h2.alpha = iTween.FloatUpdate (this.Tutorial24h2.alpha, 1, 5.0f/this.FadeTime);
					if(Tutorial24h2.alpha > 0.9)
					{
						this.m_fFinalTime = Time.time;
						this.Tutorial24h2.alpha = 1;
						this.Tutorial24h1.alpha = 0;
						this.m_bIsFade = true;
						this.Tutorial24h1.depth = 10;
						this.Tutorial24h2.depth = 1;
					}
				}
				else
				{
					this.Tutorial24h1.alpha = iTween.FloatUpdate (this.Tutorial24h1.alpha, 1, 5.0f/this.FadeTime);
					if(Tutorial24h1.alpha>0.9)
					{
						this.m_fFinalTime = Time.time;
						this.Tutorial24h1.alpha = 1;
						this.Tutorial24h2.alpha = 0;
						this.m_bIsFade = false;
						this.Tutorial24h2.depth = 10;
						this.Tutorial24h1.depth = 1;
					}
				}
			}
		}
	}
}
