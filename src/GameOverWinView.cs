/*
 * Plays a timed score tally on the winning game-over screen, driven by contadorAnimacao.
 * ActivateView resets labels, counters, stars and buttons and starts phase 0, in which FixedUpdate
 * counts the steps label up by 4 per tick. When that label's spring tween ends it calls Increment,
 * which starts phase 1 and counts undos by 1; ShowStars runs 0.6 s after phase 0 ends. Phase 1
 * schedules Increment after 1 s, and the phase it reaches has no case, so FixedUpdate then does
 * nothing.
 */
using UnityEngine;

public class GameOverWinView : GameView {

	public URLButton HouseAdBanner;
	public GameView LoadingView;
	public GameObject AdvanceButton, EndingButton, ShopButton, Banner, Effect, Best, Star1, Star2, Star3;
	/// <summary>
	/// Tally phase: 0 counts steps, 1 counts undos; ActivateView resets it to 0.
	/// </summary>
	public int contadorAnimacao = 0;
	private float m_fStepsIncrementCounter = 0;
	private float m_fUndosIncrementCounter = 0;
	private GameObject m_goNumberOfSteps, m_goNumberOfUndos, m_goGameController;
	/// <summary>
	/// True while the current phase is counting; cleared at a phase's end and set again by
	/// Increment or ActivateView, where the count starts from phase 0.
	/// </summary>
	private bool m_bIsCounting = false;
	
	/// <summary>
	/// Finds the labels, the controller and the stars by name, so it must run before ActivateView.
	/// The loading view is looked up only if none was assigned.
	/// </summary>
	public void Start(){
		m_goNumberOfSteps = GameObject.Find("Label Number of Steps");
		m_goNumberOfUndos = GameObject.Find("Label Number of Undos");
		m_goGameController = GameObject.Find("GameController");
		ShopButton.SetActiveRecursively(false);
		Banner.SetActiveRecursively(false);
		if(!this.LoadingView){
			this.LoadingView = GameObject.Find("Camera - Loading").GetComponent<LoadingView>();
		}
		Star1 = GameObject.Find("SpriteStar1");
		Star2 = GameObject.Find("SpriteStar2");
		Star3 = GameObject.Find("SpriteStar3");
	}

	void FixedUpdate(){
		if(m_bIsCounting){


			switch(contadorAnimacao){

			case 0:
				// The label shows the value before each step, so 10 steps read 0, 4, 8, then 10
				// once the counter reaches 12.
				m_goNumberOfSteps.GetComponent<UILabel>().text = m_fStepsIncrementCounter.ToString();
				m_fStepsIncrementCounter+=4;
				if(m_fStepsIncrementCounter >= ScoreController.Instance.Steps){
					m_bIsCounting = false;
					m_goNumberOfSteps.GetComponent<UILabel>().text = ScoreController.Instance.Steps.ToString();
					// Counting stops here; the tween's oncomplete calls Increment after its 1 s,
					// which opens phase 1.
					iTween.ScaleFrom(m_goNumberOfSteps, iTween.Hash("name","BestInfoText", "scale", new Vector3(60,60,1), "delay", 0f, "time", 1f, "easetype", iTween.EaseType.spring, "oncomplete", "Increment", "oncompletetarget", gameObject));
					if(ScoreController.Instance.isHighscore){
						iTween.ScaleTo(Best, iTween.Hash("name","BestInfoText", "scale", new Vector3(50,50,1), "delay", 0f, "time", 0.4f, "easetype", iTween.EaseType.easeInQuart));
					}
					Invoke("ShowStars", 0.6f);
				}
				break;

			case 1:
				// With 0 undos the blank label shows 0 on the first tick and the phase ends at
				// once.
				m_goNumberOfUndos.GetComponent<UILabel>().text = m_fUndosIncrementCounter.ToString();
				m_fUndosIncrementCounter++;
				if(m_fUndosIncrementCounter >= ScoreController.Instance.Undos){
					m_goNumberOfUndos.GetComponent<UILabel>().text = ScoreController.Instance.Undos.ToString();
					iTween.ScaleFrom(m_goNumberOfUndos, iTween.Hash("name","BestInfoText", "scale", new Vector3(60,60,1), "delay", 0f, "time", 1f, "easetype", iTween.EaseType.spring));
					if(ScoreController.Instance.Undos == 0){
						Effect.GetComponent<UISprite>().enabled = true;
						iTween.ScaleFrom(Effect, iTween.Hash("name","BestInfoText", "scale", new Vector3(1,1,1), "delay", 0f, "time", 1f, "easetype", iTween.EaseType.spring));
					}
					m_bIsCounting = false;
					// Here the next Increment comes from a 1 s timer, not from a tween's end.
					Invoke("Increment", 1);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Called by name from iTween's oncomplete and from Invoke, so renaming it stops the tally.
	/// </summary>
	public void Increment(){
		contadorAnimacao++;
		m_bIsCounting=true;
	}

	/// <summary>
	/// Star1 always shows. With stepsPerfect 20, Star2 needs at most 23 steps (20 × 1.10 + 1) and
	/// Star3 at most 20.
	/// </summary>
	private void ShowStars(){
		int perfectSteps = m_goGameController.GetComponent<AutoResolution>().stepsPerfect;
		Star1.GetComponent<UISprite>().enabled = true;
		iTween.ScaleFrom(Star1, iTween.Hash("name","Star1", "scale", new Vector3(80,80,1), "delay", 0f, "time", 5f, "easetype", iTween.EaseType.spring));
		if(ScoreController.Instance.Steps <= perfectSteps*1.10f+1){
			Star2.GetComponent<UISprite>().enabled = true;
			iTween.ScaleFrom(Star2, iTween.Hash("name","Star2", "scale", new Vector3(90,90,1), "delay", 0f, "time", 4f, "easetype", iTween.EaseType.spring));
		}
		if(ScoreController.Instance.Steps <= perfectSteps){
			Star3.GetComponent<UISprite>().enabled = true;
			iTween.ScaleFrom(Star3, iTween.Hash("name","Star3", "scale", new Vector3(100,100,1), "delay", 0f, "time", 3f, "easetype", iTween.EaseType.spring));
		}

	}

	private void HideStars(){
		Star1.GetComponent<UISprite>().enabled = false;
		Star2.GetComponent<UISprite>().enabled = false;
		Star3.GetComponent<UISprite>().enabled = false;
	}

	/// <summary>
	/// Uses what Start found, and resets every part of the tally so a repeat win starts at phase 0
	/// with stars and effect hidden.
	/// </summary>
	public override void ActivateView() {
		base.ActivateView();

		Banner.SetActiveRecursively(false);
		ShopButton.SetActiveRecursively(false);
		Effect.GetComponent<UISprite>().enabled = false;
		HideStars();
		m_goNumberOfSteps.GetComponent<UILabel>().text = "0"; /*Animação da UI*/
		m_goNumberOfUndos.GetComponent<UILabel>().text = " "; /*Animação da UI*/
		m_fStepsIncrementCounter = 0;
		m_fUndosIncrementCounter = 0;
		contadorAnimacao = 0;
		m_bIsCounting = true;
		EventController.Instance.CanPause = false;
		EndingButton.SetActiveRecursively(false);
		
		Advertisement.Instance.DestroyBanner();
		
		// The house-ad banner and shop button show only while the first shop item is locked and
		// HouseAds allows a banner.
		if(Shop.Instance.ListItems[0].Unlocked==false && HouseAds.Instance.ShowBanner) {
			Banner.SetActiveRecursively(true);
			HouseAds.Instance.UpdateBanner(HouseAdBanner);
			ShopButton.SetActiveRecursively(true);
		}
		
		GameObject.Find("GameInfoController").GetComponent<GameInfoController>().ShowInfo();
		
		if(Level.Instance.CurrentLevel == Level.Instance.FinalLevel) {
			AdvanceButton.SetActiveRecursively(false);
			EndingButton.SetActiveRecursively(true);
		}


		// The effect object is activated here, but its sprite stays off until phase 1 finds no
		// undos.
		if(ScoreController.Instance.Undos == 0){
			Effect.active = true;
			Effect.GetComponent<Rotate>().RotateCamada();
		}

		EndGamePopupManager.Instance.SuccessPopupWithAds();

	}

	/// <summary>
	/// Stops tweens named BestInfoText, the name used by the label, Best and Effect tweens.
	/// </summary>
	private void StopiTween(){
		iTween.StopByName("BestInfoText");
	}
	
	public override void DeactivateView() {
		base.DeactivateView();
	}
	
	/// <summary>
	/// Leaves through the loading view by loading scene index 1 asynchronously, flagging the return
	/// as coming from a game and resetting the score.
	/// </summary>
	public override void AndroidBackButton() {
		base.AndroidBackButton();
		
		NavigationController.Instance.ChangeView(LoadingView);
		
		Level.Instance.FromInGame = true;
		EventController.Instance.CanPause = false;
		Application.LoadLevelAsync(1);
		ScoreController.Instance.RestartScore();
	}
}
