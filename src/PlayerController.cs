/*
 * Moves the player one grid unit per input, letting BoxController push boxes and cancelling the
 * step at obstacles. After each step it records the position and the shaman's facing for UndoStep
 * and RestartGame and increments Steps. The game controller's status and isHelping flag gate
 * almost every step. StartHelp and EndHelp park and restore the step count and history around a
 * help run. Every move and undo is also fed to OppaGangnamStyle, which watches the last inputs for
 * a key sequence.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour {
    #region Is Moving Variable
    private bool m_bIsMoving;
    public bool IsMoving
    {
        get { return m_bIsMoving; }
        set { m_bIsMoving = value; }
    }
    #endregion
    #region Variables
    //User Player History
    public List<Vector3> PlayerPositionHistory;
    /// <summary>
    /// Entries pair by index with the position history; entry 0 is the starting pose.
    /// </summary>
    public List<Quaternion> PlayerRotationHistory;

    //Auxiliar Player's History
    public List<Vector3> auxPlayerPositionHistory;
    public List<Quaternion> auxPlayerRotationHistory;

    /// <summary>
    /// Step count saved by StartHelp and restored by EndHelp.
    /// </summary>
    private int m_iAuxSteps;
    public int Steps;

    public bool DidUndo;

    //Cheat Infomation
    bool m_bCheatModeOn;
    /// <summary>
    /// Recent inputs as "u", "d", "l", "r", or "f" for undo, capped at nine entries.
    /// </summary>
    List<string> m_listCheatList;

    //UI Variables
    private UILabel m_uilStepsLabel;

    #endregion

    public void Start()
    {
        #region Cheat Implemantion

        m_listCheatList = new List<string>();
        m_bCheatModeOn = false;
        #endregion

        // All three input modes start disabled, so exactly one is enabled by the switch below.
        GetComponent<InputSwipe>().enabled = false;
        GetComponent<InputClick>().enabled = false;
        GetComponent<InputDpad>().enabled = false;

        // A missing preference falls back to "D-Pad Right", and an unrecognised value is
        // overwritten with it.
        switch (PlayerPrefs.GetString("Controls", "D-Pad Right"))
        {
            case "Swipe":
                GetComponent<InputSwipe>().enabled = true;
                break;
            case "Click":
                GetComponent<InputClick>().enabled = true;
                break;
            case "D-Pad Left":
                PlayerPrefs.SetString("Controls", "D-Pad Left");
                GetComponent<InputDpad>().enabled = true;
                break;
            case "D-Pad Right":
                PlayerPrefs.SetString("Controls", "D-Pad Right");
                GetComponent<InputDpad>().enabled = true;
                break;
            default:
                PlayerPrefs.SetString("Controls", "D-Pad Right");
                GetComponent<InputDpad>().enabled = true;
                break;
        }

        //Move History
        PlayerPositionHistory = new List<Vector3>();
        PlayerRotationHistory = new List<Quaternion>();

        auxPlayerPositionHistory = new List<Vector3>();
        auxPlayerRotationHistory = new List<Quaternion>();

        PlayerPositionHistory.Add(transform.position);
        // Starting pose: index 0 is what RestartGame and StartHelp return to, and RestartGame
        // never removes it.
        PlayerRotationHistory.Add(GameObject.Find("shaman").transform.rotation);

        Steps = 0;
        m_iAuxSteps = 0;
        DidUndo = false;

        // The steps label is looked up 0.2 s after Start. MovePlayer, StartHelp and EndHelp write
        // to it, so they rely on this lookup having run.
        Invoke("GetSteps", 0.2f);
    }

    private void GetSteps()
    {
        m_uilStepsLabel = GameObject.Find("Steps").GetComponent<UILabel>();
        m_uilStepsLabel.text = "" + Steps;
    }
    #region Control Functions
    public void MoveRight()
    {
        m_bIsMoving = true;
        // The shaman is turned after MovePlayer stores its history entry, and only while IN_GAME.
        MovePlayer(new Vector3(1, 0, 0));
        DidUndo = false;
        GetComponent<CheckVicinity>().IsReady = false;
		if(GameObject.Find("GameController").GetComponent<GameController>().GameStatus == GameController.GAME_STATUS.IN_GAME){
			GameObject.Find("shaman").transform.rotation = Quaternion.Euler(0, 90, 0);
		}
		if(GameObject.Find("GameController").GetComponent<GameController>().GameStatus == GameController.GAME_STATUS.IN_GAME){
			GameObject.Find("shaman").GetComponent<AnimateShaman>().UseIdle1();
		}
        OppaGangnamStyle("r", Time.time);
    }
    public void MoveLeft()
    {
        m_bIsMoving = true;
        MovePlayer(new Vector3(-1, 0, 0));
        DidUndo = false;
        GetComponent<CheckVicinity>().IsReady = false;
		if(GameObject.Find("GameController").GetComponent<GameController>().GameStatus == GameController.GAME_STATUS.IN_GAME){
			GameObject.Find("shaman").transform.rotation = Quaternion.Euler(0, -90, 0);
		}
		if(GameObject.Find("GameController").GetComponent<GameController>().GameStatus == GameController.GAME_STATUS.IN_GAME){
			GameObject.Find("shaman").GetComponent<AnimateShaman>().UseIdle1();
		}
        OppaGangnamStyle("l", Time.time);
    }
    public void MoveUp()
    {
        m_bIsMoving = true;
        MovePlayer(new Vector3(0, 0, 1));
        DidUndo = false;
        GetComponent<CheckVicinity>().IsReady = false;
		if(GameObject.Find("GameController").GetComponent<GameController>().GameStatus == GameController.GAME_STATUS.IN_GAME){
			GameObject.Find("shaman").transform.rotation = Quaternion.Euler(0, 0, 0);
		}
		if(GameObject.Find("GameController").GetComponent<GameController>().GameStatus == GameController.GAME_STATUS.IN_GAME){
			GameObject.Find("shaman").GetComponent<AnimateShaman>().UseIdle1();
		}
        OppaGangnamStyle("u", Time.time);
    }
    public void MoveDown()
    {
        m_bIsMoving = true;
        MovePlayer(new Vector3(0, 0, -1));
        DidUndo = false;
        GetComponent<CheckVicinity>().IsReady = false;
		if(GameObject.Find("GameController").GetComponent<GameController>().GameStatus == GameController.GAME_STATUS.IN_GAME){
			GameObject.Find("shaman").transform.rotation = Quaternion.Euler(0, 180, 0);
		}
		if(GameObject.Find("GameController").GetComponent<GameController>().GameStatus == GameController.GAME_STATUS.IN_GAME){
			GameObject.Find("shaman").GetComponent<AnimateShaman>().UseIdle1();
		}
        OppaGangnamStyle("d", Time.time);
    }
    #endregion
    /// <summary>
    /// Casts a 1-unit ray in the move direction. Any obstacle hit sets Moved false, and a box hit
    /// replaces Moved with the result of the box's own move. On success the player moves one unit,
    /// outside help mode the history, achievements, score and box positions are updated, and Steps
    /// and its label always change.
    /// </summary>
    public void MovePlayer(Vector3 v3Direction)
    {
        if (GameObject.Find("GameController").GetComponent<GameController>().GameStatus == GameController.GAME_STATUS.IN_GAME)
        {
            RaycastHit[] hits = Physics.RaycastAll(transform.position, v3Direction, 1.0f);
            bool Moved = true;
            foreach (RaycastHit hit in hits)
            {
                if (hit.transform.tag == "Obstacle")
                {
                    Moved = false;
                }
                if (hit.transform.tag == "Box")
                {
                    // A later hit in the loop overwrites Moved, so the result depends on the order
                    // of the hits.
                    Moved = hit.transform.GetComponent<BoxController>().MoveBox(v3Direction);
                }
            }

            if (Moved)
            {
                transform.Translate(v3Direction);
                if (!GameObject.Find("GameController").GetComponent<GameController>().isHelping)
                {
                    PlayerPositionHistory.Add(transform.position);
                    PlayerRotationHistory.Add(GameObject.Find("shaman").transform.rotation);
                }
                // Steps increases during help as well; StartHelp zeroes it first and EndHelp
                // restores the saved value.
                Steps++;
                if (!GameObject.Find("GameController").GetComponent<GameController>().isHelping)
                {
                    Achievement.Instance.KeepWalking();
                }
                if (!GameObject.Find("GameController").GetComponent<GameController>().isHelping)
                {
                    ScoreController.Instance.IncreaseSteps();
                }
                m_uilStepsLabel.text = "" + Steps;

                if (!GameObject.Find("GameController").GetComponent<GameController>().isHelping)
                {
                    foreach (GameObject GO in GameObject.FindGameObjectsWithTag("Box"))
                    {
                        // Boxes record their positions after every real step, so UndoPosition can
                        // roll them back in step with the player.
                        GO.GetComponent<BoxController>().SavePosition();
                    }
                }
                AudioController.Play("Step");
            }
            // Cleared even when the step was blocked, so UndoStep's check below sees the player as
            // idle.
            m_bIsMoving = false;

            gameObject.GetComponent<CheckVicinity>().CheckAchievement();
        }
    }
	
	/// <summary>
	/// Rolls back one move while IN_GAME and cheat mode is off. History entry 0 is never removed,
	/// so undo stops at the starting pose. The "f" input is recorded even when the undo is skipped.
	/// </summary>
	public void UndoStep(){
		if(!m_bCheatModeOn && GameObject.Find("GameController").GetComponent<GameController>().GameStatus == GameController.GAME_STATUS.IN_GAME){
			gameObject.GetComponent<CheckVicinity>().CheckAchievement();
			if(PlayerPositionHistory.Count > 1){
                DidUndo = true;
                // The second-to-last entry is the pose before the last move. For example, history
                // [start, A, B] returns the player to A, and B is then removed.
                transform.position = PlayerPositionHistory[PlayerPositionHistory.Count - 2];
				// A move records the facing before it turns the shaman, so the entry being removed
				// holds the facing of the pose it returns to.
				GameObject.Find("shaman").transform.rotation = PlayerRotationHistory[PlayerRotationHistory.Count - 1];
                PlayerPositionHistory.RemoveAt(PlayerPositionHistory.Count - 1);
				PlayerRotationHistory.RemoveAt(PlayerRotationHistory.Count - 1);
				foreach(GameObject GO in GameObject.FindGameObjectsWithTag("Box")){
					GO.GetComponent<BoxController>().UndoPosition();
				}
                ScoreController.Instance.IncreaseUndos(); 
				m_bIsMoving = false;
				
				Dictionary<string, string> UndoParams = new Dictionary<string, string>();
				UndoParams.Add("Level ID", Level.Instance.CurrentLevel.ToString());
				Flurry.Instance.LogEventWithParameters("Undo", UndoParams);
			}
			
			// After the undo, two entries mean one move remains from the start; only then, with
			// the vicinity check ready, is IsDone called.
			if(!m_bIsMoving && PlayerPositionHistory.Count == 2 && 
				GetComponent<CheckVicinity>().IsReady){
				gameObject.GetComponent<CheckVicinity>().IsDone(true);
			}
			GameObject.Find("shaman").GetComponent<AnimateShaman>().UseIdle1();
		}
        OppaGangnamStyle("f", Time.time);
	}
	
	/// <summary>
	/// Returns player and boxes to the starting pose and trims both histories down to entry 0.
	/// </summary>
	public void RestartGame(){
		transform.position = PlayerPositionHistory[0];
		GameObject.Find("shaman").transform.rotation = PlayerRotationHistory[0];
		
		foreach(GameObject GO in GameObject.FindGameObjectsWithTag("Box")){
			GO.GetComponent<BoxController>().RestartGame();
		}
		
		for(int i = PlayerPositionHistory.Count - 1; i > 0; i--){
			PlayerPositionHistory.RemoveAt(i);
		}
		for(int i = PlayerRotationHistory.Count - 1; i > 0; i--){
			PlayerRotationHistory.RemoveAt(i);
		}
	}
	
	public void StartHelp(){
		auxPlayerPositionHistory = new List<Vector3>();
		auxPlayerRotationHistory = new List<Quaternion>();
		
		// The aux fields point at the same list objects as the main history, not at copies.
		auxPlayerPositionHistory = PlayerPositionHistory;
		auxPlayerRotationHistory = PlayerRotationHistory;
		
		transform.position = PlayerPositionHistory[0];
		GameObject.Find("shaman").transform.rotation = PlayerRotationHistory[0];
		
		// The real step count is parked so help can count from 0.
		m_iAuxSteps = Steps;
		Steps = 0;
		m_uilStepsLabel.text = "" + Steps;
		GameObject.Find("shaman").GetComponent<AnimateShaman>().UseIdle1();
	}
	
	public void EndHelp(){
		PlayerPositionHistory = new List<Vector3>();
		PlayerRotationHistory = new List<Quaternion>();
		
		// Restores the parked history and returns the player to its last entry.
		PlayerPositionHistory = auxPlayerPositionHistory;
		PlayerRotationHistory = auxPlayerRotationHistory;
		
		transform.position = PlayerPositionHistory[PlayerPositionHistory.Count - 1];
		GameObject.Find("shaman").transform.rotation = PlayerRotationHistory[PlayerRotationHistory.Count - 1];
		
		Steps = m_iAuxSteps;
		m_uilStepsLabel.text = "" + Steps;
		GameObject.Find("shaman").GetComponent<AnimateShaman>().UseIdle1();
	}

    /// <summary>
    /// Keeps the last inputs in m_listCheatList. Eight inputs forming "uuddlrlr" turn cheat mode
    /// on, which blocks UndoStep. A ninth input "f" then plays the "gangnam" animation, turns cheat
    /// mode off and clears the list.
    /// </summary>
    public void OppaGangnamStyle(string input, float inputTime)
    {
        m_listCheatList.Add(input);

        Quaternion AuxPlayerRotation = new Quaternion(0, 180, 0, 0);
        string check = string.Empty;
        // When the count is 8 the block below cannot run, so check starts empty there.
        if (m_listCheatList.Count == 8)
        {
            for (int i = 0; i < m_listCheatList.Count; i++)
            {
                check += m_listCheatList[i];
            }
            if (check.Equals("uuddlrlr"))
            {
                m_bCheatModeOn = true;
                check = string.Empty;
            }
        }

        if (m_listCheatList.Count == 9)
        {
            for (int i = 0; i < m_listCheatList.Count; i++)
            {
                check += m_listCheatList[i];
            }
            if (check.Equals("uuddlrlrf"))
            {
                GameObject.Find("shaman").transform.localRotation = AuxPlayerRotation;
                Notification.Instance.ShowNotification("Heeeeeeeeeey  Sexy Lady!!!");
                GameObject.Find("shaman").animation.CrossFade("gangnam");
                m_bCheatModeOn = false;
                Flurry.Instance.LogEvent("Gangnam Style");
                m_listCheatList.RemoveRange(0, 9);
                check = string.Empty;
            }
            else
            {
                // A ninth input that does not finish the sequence drops the oldest entry, so the
                // list slides as an 8-input window. For example, "uuddlrlr" then "u" leaves
                // "uddlrlru", which turns cheat mode off.
                m_listCheatList.RemoveAt(0);
                check = string.Empty;
                if (m_listCheatList.Count == 8)
                {
                    for (int i = 0; i < m_listCheatList.Count; i++)
                    {
                        check += m_listCheatList[i];
                    }
                    if (check.Equals("uuddlrlr"))
                    {
                        m_bCheatModeOn = true;
                        check = string.Empty;
                    }
                    else
                    {
                        m_bCheatModeOn = false;
                    }
                }
            }
        }
    }
}
