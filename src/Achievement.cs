/*
 * Keeps one persistent list of achievements whose progress is saved in PlayerPrefs under each
 * achievement's ID name. On Start it loads the saved progress into every item of the inspector
 * list and then runs CheckAchievements. Gameplay code calls the named methods, and each adds one
 * to a fixed ID through AddAchievementProgress. That method caps progress at Total and saves it.
 * On the call where the item becomes Completed, it shows a localized notification, adds the
 * unlocked icon to GameInfoController's list and, on Kongregate, submits a statistic.
 * UnlockAchievement skips the counting and sets progress straight to 100.
 */
using UnityEngine;
using System.Collections.Generic;

public class Achievement : MonoBehaviour {
	public List<AchievementItem> AchievementsList;
	private static Achievement instance = null;
	public static Achievement Instance
	{
		get
		{
			// If no Achievement exists yet, a bare GameObject with a new component is made, so its
			// list is not the one set in the inspector.
			if (instance == null)
			{
				GameObject newGameObj = new GameObject();
				instance = newGameObj.AddComponent< Achievement >();
				newGameObj.name = instance.GetType().Name;
			}
			
			return instance;
		}
	}
	
	public void Awake()
	{
		// A later copy destroys itself, so the first instance and its loaded progress survive
		// scene loads.
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	
	private Dictionary< string, string > m_dicAchievements;
	
	private GameObject GameInfoScript;
	private void Start()
	{
		GameInfoScript = GameObject.Find("GameInfoController");
		m_dicAchievements = new Dictionary<string, string>();
		
		//Apply to all Achievements in each Achievements list the Progress stored in PlayerPrefs
		foreach (AchievementItem item in AchievementsList)
		{
			// The key is the enum name, such as "Achiev_1", and an item never saved reads as 0.
			item.Progress = PlayerPrefs.GetInt(item.ID.ToString(), 0);
		}
		
		//Check if some Achievements were achieved but not saved
		CheckAchievements();
	}
	
	public void UnlockAchievement(Config.ACHIEVEMENT_ID ID)
	{
		GameInfoScript = GameObject.Find("GameInfoController");
		
		// The list index doubles as the text and statistic number: the item at index 0 uses
		// "Achiev1Name" and "achievement_1_completed", so list order must match those keys.
		for (int i = 0; i < AchievementsList.Count; ++i)
		{
			// Items already completed are skipped, so the notification and icon are never added
			// twice.
			if (AchievementsList[i].ID == ID && !AchievementsList[i].Completed)
			{
				AchievementsList[i].Progress = 100;
				PlayerPrefs.SetInt(AchievementsList[i].ID.ToString(), 100);
				Notification.Instance.ShowNotification(Localization.instance.Get("AchievementUnlocked") + " " + Localization.instance.Get("Achiev" + (i+1) + "Name"));
				GameInfoScript.GetComponent<GameInfoController>().Achievements.Add(AchievementsList[i].IconUnlocked);
				
				//Submit achievement to Kongregate
				if (Kongregate.isKongregate)
					Kongregate.SubmitStatistic("achievement_" + (i+1) + "_completed", 1);
			}
		}
	}
	
	public void AddAchievementProgress(Config.ACHIEVEMENT_ID ID, int iAdd)
	{
		GameInfoScript = GameObject.Find("GameInfoController");
		
		for (int i = 0; i < AchievementsList.Count; ++i)
		{
			if (AchievementsList[i].ID == ID && !AchievementsList[i].Completed)
			{
				// Example with Total 3: progress 2 plus 2 gives 4, which the next step cuts back
				// to 3.
				AchievementsList[i].Progress += iAdd;
				
				//Stop at 100%
				if (AchievementsList[i].Progress >= AchievementsList[i].Total)
				{
					AchievementsList[i].Progress = AchievementsList[i].Total;
				}
				
				//If after the adding is completed, display notification
				if (AchievementsList[i].Completed)
				{
					Notification.Instance.ShowNotification(Localization.instance.Get("AchievementUnlocked") + " " + Localization.instance.Get("Achiev" + (i +1) + "Name"));
					GameInfoScript.GetComponent<GameInfoController>().Achievements.Add(AchievementsList[i].IconUnlocked);
					
					//Submit achievement to Kongregate
					if (Kongregate.isKongregate)
						Kongregate.SubmitStatistic("achievement_" + (i +1) + "_completed", 1);
				}
				
				//Save Progress to PlayerPrefs
				PlayerPrefs.SetInt(AchievementsList[i].ID.ToString(), AchievementsList[i].Progress);
			}
		}
	}
	
	/// <summary>
	/// Returns the last item with a matching ID, or null when none matches.
	/// </summary>
	public AchievementItem GetAchievements(Config.ACHIEVEMENT_ID ID)
	{
		AchievementItem a = null;
		
		for (int i = 0; i < AchievementsList.Count; ++i)
		{
			if (AchievementsList[i].ID == ID)
			{
				a = AchievementsList[i];
			}
		}
		return a;
	}
	
	public void TreasureHunter()
	{
		AddAchievementProgress(Config.ACHIEVEMENT_ID.Achiev_1, 1);
	}
	
	public void StepByStep()
	{
		AddAchievementProgress(Config.ACHIEVEMENT_ID.Achiev_2, 1);
	}
	
	public void FastButNotFurious()
	{
		AddAchievementProgress(Config.ACHIEVEMENT_ID.Achiev_3, 1);
	}
	
	/// <summary>
	/// Walks LevelList in order and stops at the first level whose Completed is not 1. A completed
	/// level counts once when "_Undos" is saved as 0 and "_IsUndoChecked" is still 0. For example,
	/// "LEVEL_1_1_Undos" = 0 adds one and then sets the checked flag. A missing "_Undos" key reads
	/// as 1, so it does not count.
	/// </summary>
	public void FairPlay()
	{
		for (int i = 0; i < Level.Instance.LevelList.Count; ++i)
		{
			if (Level.Instance.LevelList[i].Completed == 1)
			{
				if (PlayerPrefs.GetInt(Level.Instance.LevelList[i].ID.ToString() + "_Undos", 1) == 0
					&& PlayerPrefs.GetInt(Level.Instance.LevelList[i].ID + "_IsUndoChecked", 0) == 0)
				{
					AddAchievementProgress(Config.ACHIEVEMENT_ID.Achiev_4, 1);
					PlayerPrefs.SetInt(Level.Instance.LevelList[i].ID.ToString() + "_IsUndoChecked", 1);
				}
			}
			else 
				break;
		}
	}
	
	public void MoonWalker()
	{
		AddAchievementProgress(Config.ACHIEVEMENT_ID.Achiev_5, 1);
	}
	
	public void Complete24hMode()
	{
		AddAchievementProgress(Config.ACHIEVEMENT_ID.Achiev_6, 1);
	}
	
	/// <summary>
	/// Procrastinator feeds Achiev_8 and StarChaser feeds Achiev_7, so method order does not follow
	/// enum order.
	/// </summary>
	public void Procrastinator()
	{
		AddAchievementProgress(Config.ACHIEVEMENT_ID.Achiev_8, 1);
	}
	
	public void SoClose()
	{
		AddAchievementProgress(Config.ACHIEVEMENT_ID.Achiev_9, 1);
	}
	
	public void KeepWalking()
	{
		AddAchievementProgress(Config.ACHIEVEMENT_ID.Achiev_10, 1);
	}
	
	public void StarChaser()
	{
		AddAchievementProgress(Config.ACHIEVEMENT_ID.Achiev_7, 1);
	}
	
	public void CheckAchievements()
	{
		FairPlay();
	}
}
