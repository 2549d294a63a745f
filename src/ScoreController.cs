using UnityEngine;

/// <summary>
/// Counts the steps and undos of the level being played and keeps each level's best. Saved per
/// level: ID + "_Steps" (best steps, 0 for none) and ID + "_Undos" (fewest undos).
/// </summary>
public class ScoreController : Singleton<ScoreController> {
	public int Steps;
	public int Undos;
	public bool isHighscore;
	
	public void IncreaseSteps()
	{
		Steps++;
	}
	
	public void IncreaseUndos()
	{
		Undos++;
	}
	
	public void RestartScore()
	{
		Steps = 0;
		Undos = 0;
		isHighscore = false;
	}
	
	public int LoadHighScore(Config.LEVEL_ID ID)
	{
		return PlayerPrefs.GetInt(ID + "_Steps", 0);
	}
	
	public void SaveScore()
	{
		Config.LEVEL_ID ID = Level.Instance.CurrentLevel;
		int iBest = LoadHighScore(ID);
		
		isHighscore = iBest == 0 || Steps < iBest;
		if (isHighscore)
		{
			PlayerPrefs.SetInt(ID + "_Steps", Steps);
		}
		
		// Without a best there is no undo record either, whatever the key holds.
		if (iBest == 0 || Undos < PlayerPrefs.GetInt(ID + "_Undos", 1))
		{
			PlayerPrefs.SetInt(ID + "_Undos", Undos);
		}
		
		if (Kongregate.isKongregate)
		{
			string strTemple = string.Empty;
			foreach (LevelItem item in Level.Instance.LevelList)
			{
				if (item.ID == ID)
				{
					strTemple = item.TempleNumber;
				}
			}
			
			int iTempleSteps = 0;
			foreach (LevelItem item in Level.Instance.LevelList)
			{
				if (item.TempleNumber == strTemple)
				{
					iTempleSteps += LoadHighScore(item.ID);
				}
			}
			Kongregate.SubmitStatistic("steps_temple_" + strTemple, iTempleSteps);
		}
	}
	
	public void ResetScore()
	{
		foreach (LevelItem item in Level.Instance.LevelList)
		{
			PlayerPrefs.SetInt(item.ID + "_Steps", 0);
			// 1 is what the readers take for "no record" (0 would mean cleared without undo).
			PlayerPrefs.SetInt(item.ID + "_Undos", 1);
			PlayerPrefs.SetInt(item.ID + "_Stars", 0);
		}
		PlayerPrefs.SetInt("TotalOfStars", 0);
	}
}
