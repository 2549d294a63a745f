using UnityEngine;

public class GameCenterDashboard : MonoBehaviour
{
	private void OpenAchievements()
	{
	}
	
	private void OpenLeaderboards()
	{	
	}
}
