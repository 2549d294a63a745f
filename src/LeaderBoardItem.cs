/*
 * Serializable pairing of a leaderboard enum value with its GCID string.
 */
using UnityEngine;

[System.Serializable]
public class LeaderboardItem
{
	public Config.LEADERBOARD_ID ID;
	
	public string GCID;
}
