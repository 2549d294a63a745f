/*
 * Runs one puzzle level as a state machine stepped in FixedUpdate, moving from INTRO straight to
 * IN_GAME and then polling every Goal-tagged object's GoalController until all of them hold a box.
 * Win fires only after two physics steps in a row see a solved board. It stores stars and score,
 * moves to LEVEL_CLEARED, and schedules GlowLight after 1 s and NextLevel after 6 s. The iTween
 * completion callbacks then run AnimateDoor, updateFromValue and DeactiveObjects in turn. In
 * 24-hour mode a separate check fades to black and loads scene 1 through LoadMenu and Menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
	/// <summary>
	/// Fade overlay: FixedUpdate darkens it in GAME_OVER, and LoadMenu hides it again before the
	/// scene load.
	/// </summary>
	private UISlicedSprite FadeSprite;
    /// <summary>
    /// Particle renderers under "Door": hidden in Start, shown by updateFromValue once the door
    /// opens.
    /// </summary>
    private List<ParticleRenderer> m_listTorch;
    private GameObject MainCamera;
	/// <summary>
	/// Target transform for the camera tween in GlowLight.
	/// </summary>
	private Transform CameraMoveTo;
	
	public enum GAME_STATUS{
		INTRO,
		IN_GAME,
		PAUSED,
		LEVEL_CLEARED,
		GAME_OVER
	}
	public string Scene;
	public GameView NextView;
	public GAME_STATUS GameStatus;
	public bool isHelping;
	public GameObject UIGame;
	public GameObject Boxes;
	public GameObject Player;
    public GameObject Obstacles;
	
	/// <summary>
	/// Set on the first physics step that sees every goal covered; Win runs only if the next step
	/// still sees it, so a solved board must hold for two steps in a row.
	/// </summary>
	private bool m_bWin;
	
	void Start(){
		GameStatus = GAME_STATUS.INTRO;
		FadeSprite = GameObject.Find("Fade").GetComponent<UISlicedSprite>();
		isHelping = false;
		UIGame = GameObject.Find("Camera - Game");
		MainCamera = GameObject.Find("Main Camera");
		CameraMoveTo = GameObject.Find("CameraMoveTo").transform;

        //Grab all Torch Particles
        m_listTorch = new List<ParticleRenderer>();
        ParticleRenderer[] listParticleRenderers = GameObject.Find("Door").GetComponentsInChildren<ParticleRenderer>();
        foreach (ParticleRenderer ParticleRend in listParticleRenderers)
        {
            m_listTorch.Add(ParticleRend);
        }

        //De-activate all Torches
        for (int i = 0; i < m_listTorch.Count; i++)
        {
            m_listTorch[i].renderer.enabled = false;
        }  
	}
	
	void FixedUpdate(){
		
		// Only IN_GAME can call Win, and Win switches to LEVEL_CLEARED, so Win runs once per
		// level.
		switch(GameStatus){
			case GAME_STATUS.INTRO:
				GameStatus = GAME_STATUS.IN_GAME;
				break;
			case GAME_STATUS.IN_GAME:
				int TotalIsColliding = 0;
				List<GameObject> TotalGoals = new List<GameObject>();
				
				foreach(GameObject Goal in GameObject.FindGameObjectsWithTag("Goal")){
					TotalGoals.Add(Goal);
					if(Goal.GetComponent<GoalController>().isColliding){
						TotalIsColliding++;
					}
				}
				
				// With no Goal-tagged objects both counts are 0, so the board counts as solved.
				// For example, with 3 goals all covered and no help running, one step sets m_bWin
				// and the next calls Win.
				if(TotalIsColliding == TotalGoals.Count && !isHelping){	
                    if (m_bWin) Win();
                    else m_bWin = true;
				}else{
                    // Any uncovered goal, or help running, clears the pending win, so the two-step
                    // confirmation starts over.
                    m_bWin = false;
                }
				break;
			case GAME_STATUS.PAUSED:
				break;
			case GAME_STATUS.LEVEL_CLEARED:
				// The tagged object is looked up twice; a level without it skips the check.
				if(GameObject.FindGameObjectWithTag("FastButNotFurious")){
					GameObject.FindGameObjectWithTag("FastButNotFurious").GetComponent<FastButNotFurious>().CheckTime();
				}
				break;
			case GAME_STATUS.GAME_OVER:
				// Each step moves 10% of the remaining distance toward opaque black, so alpha goes
				// 0, 0.1, 0.19, 0.271 and so on, nearing 1 without a fixed end.
				FadeSprite.color = Color.Lerp(FadeSprite.color, new Color(0,0,0,1), 0.1f);
				break;
		}
		
		if(Level.Instance.GameMode == Level.eGAME_MODE.HOURS24){
			// Level.Instance.GameOver is set inside this block, so the end-of-run steps and the
			// LoadMenu call happen once.
			if(Controller24h.Instance.isGameOver && !Level.Instance.GameOver){
				Controller24h.Instance.EndGame();
				Level.Instance.FromInGame = true;
				Level.Instance.GameOver = true;
				EventController.Instance.CanPause = false;
				GameStatus = GAME_STATUS.GAME_OVER;
				
				FadeSprite.enabled = true;
				
				// The fade has 2 s to play before LoadMenu hides it and starts loading the menu
				// scene.
				Invoke("LoadMenu", 2);
			}
		}
	}
	
	/// <summary>
	/// True when exactly one goal lacks a box. For example, 4 goals with 3 covered gives 3 == 3;
	/// with no goals the test is 0 == -1, so it is false.
	/// </summary>
	public bool CheckBoxForAchievement(){
		List<GameObject> TotalGoals = new List<GameObject>();
		int TotalIsColliding = 0;
		foreach(GameObject Goal in GameObject.FindGameObjectsWithTag("Goal")){
			TotalGoals.Add(Goal);
			if(Goal.GetComponent<GoalController>().isColliding){
				TotalIsColliding++;
			}
		}
		if(TotalIsColliding == TotalGoals.Count - 1) return true;
		return false;
	}
	
	/// <summary>
	/// Gives 1 to 3 stars from the step count and keeps the best result per level. TotalOfStars
	/// grows only by the improvement over that best.
	/// </summary>
	private void CheckStars(){
		int Stars = 1;
		
		// For example, with stepsPerfect 20 the limit here is 23: 23 steps earn 2 stars, 20 steps
		// earn 3, and 24 steps earn 1.
		if(ScoreController.Instance.Steps <= GameObject.Find("GameController").GetComponent<AutoResolution>().stepsPerfect*1.1f + 1)
			Stars++;
		if(ScoreController.Instance.Steps <= GameObject.Find("GameController").GetComponent<AutoResolution>().stepsPerfect)
			Stars++;
		
		
		int TotalStars = 0;
		int LevelStars = PlayerPrefs.GetInt(Level.Instance.CurrentLevel + "_Stars", 0);
		// Writes an explicit 0 the first time, so the per-level key exists from then on.
		if(LevelStars == 0){
			PlayerPrefs.SetInt(Level.Instance.CurrentLevel + "_Stars", 0);
		}
		
		if(Stars > LevelStars){
			PlayerPrefs.SetInt(Level.Instance.CurrentLevel + "_Stars", Stars);
			// For example, a level stored with 1 star and now cleared with 3 adds 2 to the total,
			// so replays never count the same star twice.
			PlayerPrefs.SetInt("TotalOfStars", PlayerPrefs.GetInt("TotalOfStars") + (Stars - LevelStars));
		}
		TotalStars = PlayerPrefs.GetInt("TotalOfStars", 0);
		
		// Star Chaser asks for 240 stars.
		if(TotalStars >= 240){
			Achievement.Instance.StarChaser();
		}
		
		if(Kongregate.isKongregate)
			Kongregate.SubmitStatistic("stars_collected", TotalStars);
	}
	public void Win(){
        //CHECA STARS!!!
		CheckStars();
		
		// CheckStars runs before the in-game UI is switched off; the rest only reads level data.
		UIGame.SetActiveRecursively(false);
		if(Controller24h.Instance.Is24Active){
			// Next level ID is the current enum value plus one.
			Controller24h.Instance.CurrentLevel = (Config.LEVEL_ID)((int)Level.Instance.CurrentLevel + 1);
			int CheckLevel = (int)Level.Instance.CurrentLevel + 1;
			// Past the ID of the last entry in LevelList, the 24-hour run ends: the view switches
			// to ViewList[3] and build scene 1 loads.
			if(CheckLevel > (int)Level.Instance.LevelList[Level.Instance.LevelList.Count - 1].ID){
				Controller24h.Instance.EndGame();
				Level.Instance.FromInGame = true;
				Level.Instance.Ending = true;
				EventController.Instance.CanPause = false;
				NavigationController.Instance.ChangeView(NavigationController.Instance.ViewList[3]);
				StartCoroutine("Menu");
			}
			
		}
		int steps = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<PlayerController>().Steps;
		if(Kongregate.isKongregate){
			Kongregate.SubmitStatistic("steps", steps);
		}
		if(Level.Instance.CurrentLevel == Config.LEVEL_ID.LEVEL_4_6 &&
			steps == 35){
			Achievement.Instance.StepByStep();
		}
		ScoreController.Instance.SaveScore();
		// NextLevel at 6 s comes after the camera tween that GlowLight starts: 1 s delay, then 0.4
		// s delay and 4 s of travel, ending at 5.4 s.
		Invoke("NextLevel", 6f);
		Invoke("GlowLight", 1);

        // The integer overload excludes its upper bound, so chance is 1 to 9.
        int chance = Random.Range(1, 10);
        Level.Instance.CompleteLevel(chance);
		
		Achievement.Instance.FairPlay();
		GameStatus = GAME_STATUS.LEVEL_CLEARED;
	}
	
	/// <summary>
	/// Called by Invoke from the 24-hour game-over path; it hides the fade sprite before loading
	/// the menu.
	/// </summary>
	void LoadMenu(){
		FadeSprite.enabled = false;
		StartCoroutine("Menu");
	}
	
	public IEnumerator Menu() {
        // Loads build index 1 without blocking; the coroutine ends once the load completes.
        AsyncOperation async = Application.LoadLevelAsync(1);
        yield return async;
    }
	
	void NextLevel(){
        NavigationController.Instance.ChangeView(NextView);
	}

    /// <summary>
    /// Plays the door sound and lights the six door glows in sequence while the camera glides to
    /// CameraMoveTo and levels out.
    /// </summary>
    void GlowLight()
    {
		AudioController.Play("Door");
        //Glow Door Stuff
        iTween.ColorTo(GameObject.Find("GlowDoor1"), iTween.Hash("r", 0.65f, "g", 0.88f, "b", 1f, "a", 0.5f, "delay", 0, "time", 0.4f));
        // Each glow starts 0.4 s after the previous one and lasts 0.4 s, so GlowDoor6 runs from 2
        // s to 2.4 s.
        iTween.ColorTo(GameObject.Find("GlowDoor2"), iTween.Hash("r", 0.65f, "g", 0.88f, "b", 1f, "a", 0.5f, "delay", 0.4f, "time", 0.4f));
        iTween.ColorTo(GameObject.Find("GlowDoor3"), iTween.Hash("r", 0.65f, "g", 0.88f, "b", 1f, "a", 0.5f, "delay", 0.8f, "time", 0.4f));
        iTween.ColorTo(GameObject.Find("GlowDoor4"), iTween.Hash("r", 0.65f, "g", 0.88f, "b", 1f, "a", 0.5f, "delay", 1.2f, "time", 0.4f));
        iTween.ColorTo(GameObject.Find("GlowDoor5"), iTween.Hash("r", 0.65f, "g", 0.88f, "b", 1f, "a", 0.5f, "delay", 1.6f, "time", 0.4f));
        // Only the last glow chains onward: its completion calls AnimateDoor on this object.
        iTween.ColorTo(GameObject.Find("GlowDoor6"), iTween.Hash("r", 0.65f, "g", 0.88f, "b", 1f, "a", 0.5f, "delay", 2f, "time", 0.4f, "oncomplete", "AnimateDoor", "oncompletetarget", this.gameObject));

        //Door Camera Stuff
        iTween.MoveTo(MainCamera, iTween.Hash("position", CameraMoveTo, "delay", 0.4f, "time", 4f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "DeactiveObjects", "oncompletetarget", this.gameObject));
        // Rotation shares the delay, time and easing of the move, so both finish together; only
        // the move triggers DeactiveObjects.
        iTween.RotateTo(MainCamera, iTween.Hash("x", 0, "y", 0, "z", 0, "delay", 0.4f, "time", 4f, "easetype", iTween.EaseType.easeInOutSine));
    }

	/// <summary>
	/// Fades GlowDoor6 back out after 1 s, ramps the door light from alpha 0 to 0.5 over 1 s
	/// through updateFromValue, and plays the door's "abrir" clip at double speed.
	/// </summary>
	void AnimateDoor() {
		iTween.ColorTo(GameObject.Find("GlowDoor6"), iTween.Hash("r", 0.65f, "g", 0.88f, "b", 1f, "a", 0f, "delay", 1f, "time", 0.4f));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", new Color(0.65f, 0.88f, 1f, 0f), "to", new Color(0.65f, 0.88f, 1f, 0.5f), "time", 1f, "onupdate", "updateFromValue"));
		// Speed is set on every clip of the door model before Play, so "abrir" runs at 2x.
		foreach(AnimationState state in GameObject.Find("Door").transform.FindChild("porta_v2").animation){
			state.speed = 2;
		}
		GameObject.Find("Door").transform.FindChild("porta_v2").animation.Play("abrir");
	}


    /// <summary>
    /// iTween calls this on each update of the ValueTo in AnimateDoor, passing the interpolated
    /// colour.
    /// </summary>
    public void updateFromValue(Color newValue)
    {
        GameObject.Find("Door").transform.FindChild("light").gameObject.renderer.material.color = newValue;

        //Activate Torches
        for (int i = 0; i < m_listTorch.Count; i++)
        {
            m_listTorch[i].renderer.enabled = true;
        }
    }

    /// <summary>
    /// Called when the camera tween ends, hiding boxes and player. Obstacles is checked for null,
    /// so a level may leave it unset.
    /// </summary>
    public void DeactiveObjects()
    {
        Boxes.SetActiveRecursively(false);
        Player.SetActiveRecursively(false);
        if (Obstacles != null)
        {
            Obstacles.SetActiveRecursively(false);
        }
    }
}
