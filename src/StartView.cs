/*
 * Runs a chain of timed steps from ActivateView, each scheduling the next with Invoke: text 1
 * fades in and out, the title scales up while its layers fade, text 2 scrolls, text 3 fades, then
 * the images move and a black fade closes in before Skip presses the start button. iTween.ValueTo
 * drives each colour fade by calling one of the public updateFrom...Value methods by name on this
 * object, so those names must match the "onupdate" strings. The touch label pulses for as long as
 * the tween runs.
 */
using UnityEngine;

/// <summary>
/// Timed intro that plays after activation and finally presses the start button itself, at about 74
/// seconds, unless the view was left before.
/// </summary>
public class StartView : GameView
{	
	public GameObject TouchToStartButton;
	public GameView SelectLevel = new GameView();
	
	public GameObject Title;
	public GameObject Logo;
	public GameObject TitleCamada2;
	
	public UILabel Text1;
	public UILabel Text2;
	public UILabel Text3;
	public UILabel touch;
	
	public GameObject Images;
	public GameObject Meteor;
	public GameObject Planet;
	public Transform Center;
	
	public UISprite Fade;
	
	public override void ActivateView() {
		
		base.ActivateView();
		TitleCamada2.GetComponent<Rotate>().RotateCamada();
		
		// Pulses the touch label between its current colour and white at 0.1 alpha, one second
		// each way, looping back and forth.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", touch.color, "to", new Color(1,1,1,0.1f), "onupdate", "updateFromTouchValue", "time", 1f, "easetype", iTween.EaseType.easeInSine, "looptype", iTween.LoopType.pingPong));
		// The title stays hidden until ShowTitle runs.
		Title.SetActiveRecursively(false);
		
		ShowText1();
		// The delays chain as 10 + 7 + 38 + 9 + 10 seconds from here to Skip.
		Invoke("ShowTitle", 10);
		
 	 	if(!AudioController.IsPlaying("Theme"))
     	{
			AudioController.PlayMusic("Theme");
     	}
		
		Invoke("EnableInput", 0.5f);
	}
	
	public override void DeactivateView() {
		base.DeactivateView();
		// Leaving the intro ends its timed steps, so Skip does not change the view later.
		CancelInvoke();
	}
	
	void EnableInput() {
		// The collider is what receives touches on the start button.
		TouchToStartButton.collider.enabled = true;
	}
	
	/// <summary>
	/// Called by name from the ValueTo fades in ShowText1 with each interpolated colour.
	/// </summary>
	public void updateFromText1Value(Color newValue)
	{
		Text1.color = newValue;
	}
	
	public void updateFromText2Value(Color newValue)
	{
		Text2.color = newValue;
	}
	
	public void updateFromText3Value(Color newValue)
	{
		Text3.color = newValue;
	}
	
	public void updateFromTouchValue(Color newValue)
	{
		touch.color = newValue;
	}
	
	private void ShowTitle()
	{
		Title.SetActiveRecursively(true);
		// Scales the title to 3 on x and y over 7 seconds.
		iTween.ScaleTo(Title, iTween.Hash("x", 3, "y", 3, "time", 7f, "easetype", iTween.EaseType.easeOutSine));
		
		// TitleCamada2 fades out 5 seconds into this step and Logo at 6 seconds, each taking one
		// second.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", new Color(1,1,1,1), "to", new Color(1,1,1,0), "onupdate", "updateFromTitleCamada2Value", "time", 1f, "delay", 5f));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", new Color(1,1,1,1), "to", new Color(1,1,1,0), "onupdate", "updateFromLogoValue", "time", 1f, "delay", 6f));
		
		Invoke("ShowText2", 7);
	}
	
	public void updateFromLogoValue(Color newValue)
	{
		Logo.GetComponent<UISlicedSprite>().color = newValue;
	}
	
	public void updateFromTitleCamada2Value(Color newValue)
	{
		TitleCamada2.GetComponent<UISlicedSprite>().color = newValue;
	}
	
	private void ShowText1()
	{
		// Text1 fades in from 2 to 4 seconds after activation and out from 7 to 9 seconds.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", new Color(1,1,1,0), "to", new Color(1,1,1,1), "onupdate", "updateFromText1Value", "time", 2f, "delay", 2f));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", new Color(1,1,1,1), "to", new Color(1,1,1,0), "onupdate", "updateFromText1Value", "time", 2f, "delay", 7f));
	}
	
	private void ShowText2()
	{
		// Text2 rises 5.1 local units over 60 seconds; ShowText3 starts fading it at 38 seconds,
		// while it is still moving.
		iTween.MoveBy(Text2.gameObject, iTween.Hash("y", 5.1f, "space", Space.Self, "time", 60f, "easetype", iTween.EaseType.linear));
		Invoke("ShowText3", 38);
	}	
	
	private void ShowText3()
	{
		// Text2 fades from 0 to 2 seconds, Text3 fades in from 2 to 4 and out from 7 to 9, and
		// ShowImages follows at 9.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", new Color(0,0,0,1), "to", new Color(1,1,1,0), "onupdate", "updateFromText2Value", "time", 2f, "delay", 0f));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", new Color(1,1,1,0), "to", new Color(1,1,1,1), "onupdate", "updateFromText3Value", "time", 2f, "delay", 2f));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", new Color(1,1,1,1), "to", new Color(1,1,1,0), "onupdate", "updateFromText3Value", "time", 2f, "delay", 7f));
		
		Invoke("ShowImages", 9);
		
	}
	
	private void ShowImages()
	{
		iTween.MoveTo(Images, iTween.Hash("position", Center.position, "time", 7f, "easetype", iTween.EaseType.easeInOutSine));
	
		iTween.ScaleBy(Meteor, iTween.Hash("x", 1.4f, "y", 1.4f, "time", 10, "easetype", iTween.EaseType.linear));
		iTween.ScaleBy(Planet, iTween.Hash("x", 1.4f, "y", 1.4f, "time", 10, "easetype", iTween.EaseType.linear));
		// The fade turns opaque black from 8 to 10 seconds into this step, ending as Skip runs.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", new Color(0,0,0,0), "to", new Color(0,0,0,1), "onupdate", "updateFromFadeValue", "time", 2f, "delay", 8f));
		
		Invoke("Skip", 10);
	}
	
	public void updateFromFadeValue(Color newValue)
	{
		Fade.color = newValue;
	}
	
	private void Skip()
	{
		// Presses the start button in code through its ChangePanel handler.
		TouchToStartButton.GetComponent<ChangePanel>().OnClick();
	}
	
	
}
