using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the level list with each level's progress, the level being played and the flags the menu
/// scene reads when it opens after a level.
/// </summary>
public class Level : Singleton<Level> {
	public enum eGAME_MODE
	{
		NORMAL,
		HOURS24
	};
	
	public eGAME_MODE GameMode;
	
	public List<LevelItem> LevelList;
	
	public Config.LEVEL_ID CurrentLevel;
	public Config.LEVEL_ID LastLevelPlayed;
	public Config.LEVEL_ID LastLavelAvaliable;
	
	// Read by NavigationController when the menu scene opens.
	public bool FromInGame;
	public bool GameOver;
	public bool Ending;
	
	public Config.LEVEL_ID FinalLevel
	{
		get { return LevelList[LevelList.Count - 1].ID; }
	}
	
	public override void Awake()
	{
		base.Awake();
		// Only the surviving instance fills its list.
		if (instance == this)
		{
			if (LevelList == null)
			{
				LevelList = new List<LevelItem>();
			}
			if (LevelList.Count == 0)
			{
				foreach (Config.LEVEL_ID ID in System.Enum.GetValues(typeof(Config.LEVEL_ID)))
				{
					// LEVEL_2_7 is temple "2", level "7".
					string[] strParts = ID.ToString().Split('_');
					LevelItem item = new LevelItem();
					item.ID = ID;
					item.TempleNumber = strParts[1];
					item.LevelNumber = strParts[2];
					LevelList.Add(item);
				}
			}
			
			LastLavelAvaliable = LevelList[0].ID;
			for (int i = 0; i < LevelList.Count; ++i)
			{
				LevelList[i].Completed = PlayerPrefs.GetInt(LevelList[i].ID + "Completed", 0);
				// The first level is always open.
				LevelList[i].Avaliable = PlayerPrefs.GetInt(LevelList[i].ID + "Available", i == 0 ? 1 : 0) == 1;
				if (LevelList[i].Avaliable)
				{
					LastLavelAvaliable = LevelList[i].ID;
				}
			}
		}
	}
	
	public void PlayLevel(Config.LEVEL_ID ID)
	{
		CurrentLevel = ID;
		LoadCurrentLevel();
	}
	
	/// <summary>
	/// Marks the current level completed and opens the next one. iChance 1 may ask for a rating,
	/// 2 may offer more games.
	/// </summary>
	public void CompleteLevel(int iChance)
	{
		int iIndex = IndexOf(CurrentLevel);
		if (iIndex >= 0)
		{
			LevelList[iIndex].Completed = 1;
			PlayerPrefs.SetInt(LevelList[iIndex].ID + "Completed", 1);
			
			if (iIndex + 1 < LevelList.Count)
			{
				LevelItem next = LevelList[iIndex + 1];
				next.Avaliable = true;
				PlayerPrefs.SetInt(next.ID + "Available", 1);
				if (next.ID > LastLavelAvaliable)
				{
					LastLavelAvaliable = next.ID;
				}
			}
		}
		
		if (iChance == 1 && Rating.Instance.CanAsk())
		{
			Rating.Instance.ShowRatePopup();
		}
		else if (iChance == 2 && MoreGames.Instance.CanAsk())
		{
			MoreGames.Instance.ShowMoreGamesPopup();
		}
	}
	
	/// <summary>
	/// Loads the level after ID; the caller moves CurrentLevel itself.
	/// </summary>
	public void AdvanceLevel(Config.LEVEL_ID ID)
	{
		Application.LoadLevel((int)ID + 1 + 2);
	}
	
	/// <summary>
	/// The failure is counted once the level is back, so a promotion shows on its Popup.
	/// </summary>
	public void RetryLevelLose()
	{
		LoadCurrentLevel();
		Invoke("CountFailure", 0.1f);
	}
	
	private void CountFailure()
	{
		EndGamePopupManager.Instance.FailurePopup();
	}
	
	public void RetryLevelWin()
	{
		LoadCurrentLevel();
	}
	
	public void FailLevelPromoteItem(Config.SHOP_ITEM_ID item)
	{
		EndGamePopupManager.Instance.FailurePopup(item, true);
	}
	
	public void ResetLevels()
	{
		for (int i = 0; i < LevelList.Count; ++i)
		{
			LevelList[i].Completed = 0;
			LevelList[i].Avaliable = i == 0;
			PlayerPrefs.SetInt(LevelList[i].ID + "Completed", 0);
			PlayerPrefs.SetInt(LevelList[i].ID + "Available", i == 0 ? 1 : 0);
		}
		LastLavelAvaliable = LevelList[0].ID;
	}
	
	public void UnlockAll()
	{
		for (int i = 0; i < LevelList.Count; ++i)
		{
			if (LevelList[i].ID <= LastLavelAvaliable)
			{
				LevelList[i].Avaliable = true;
				PlayerPrefs.SetInt(LevelList[i].ID + "Available", 1);
			}
		}
	}
	
	// A level's scene index is its ID plus 2 (0 is the splash, 1 the menu).
	private void LoadCurrentLevel()
	{
		ScoreController.Instance.RestartScore();
		Application.LoadLevel((int)CurrentLevel + 2);
	}
	
	private int IndexOf(Config.LEVEL_ID ID)
	{
		for (int i = 0; i < LevelList.Count; ++i)
		{
			if (LevelList[i].ID == ID)
			{
				return i;
			}
		}
		return -1;
	}
}
