/*
 * Opens the platform achievements or leaderboard screen through Unity's Social API.
 */
using UnityEngine;

public class GameCenterDashboard : MonoBehaviour
{
	private void OpenAchievements()
	{
		Social.ShowAchievementsUI();
	}
	
	private void OpenLeaderboards()
	{	
		Social.ShowLeaderboardUI();
	}
}
