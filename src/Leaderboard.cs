using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sends scores to Game Center's leaderboards.
/// </summary>
public class Leaderboard : Singleton<Leaderboard> {
	public List<LeaderboardItem> Leaderboards;
	
	public override void Awake()
	{
		base.Awake();
		// Only the surviving instance fills its list.
		if (instance == this)
		{
			if (Leaderboards == null)
			{
				Leaderboards = new List<LeaderboardItem>();
			}
			if (Leaderboards.Count == 0)
			{
				// The Game Center ids set in Config, in LEADERBOARD_ID order; the enum name when unset.
				List<string> listGCIDs = Config.Instance.iOS.GCLeaderboardID;
				foreach (Config.LEADERBOARD_ID ID in System.Enum.GetValues(typeof(Config.LEADERBOARD_ID)))
				{
					LeaderboardItem item = new LeaderboardItem();
					item.ID = ID;
					item.GCID = ID.ToString();
					if (listGCIDs != null && (int)ID < listGCIDs.Count && !string.IsNullOrEmpty(listGCIDs[(int)ID]))
					{
						item.GCID = listGCIDs[(int)ID];
					}
					Leaderboards.Add(item);
				}
			}
		}
	}
	
	public void submitScore(Config.LEADERBOARD_ID ID, float fScore)
	{
		foreach (LeaderboardItem item in Leaderboards)
		{
			if (item.ID == ID)
			{
				Social.ReportScore((long)fScore, item.GCID, ReportDone);
			}
		}
	}
	
	private void ReportDone(bool bSuccess)
	{
		if (!bSuccess)
		{
			Debug.Log("Leaderboard: the score was not reported");
		}
	}
}
