/*
 * Submits a fixed score to each of five leaderboards; the values come from no game state.
 */
using UnityEngine;

public class SetLeaderboard : MonoBehaviour
{
    public void SetScore()
	{
		Leaderboard.Instance.submitScore( Config.LEADERBOARD_ID.LEADERBOARD_1, 564f);
		Leaderboard.Instance.submitScore( Config.LEADERBOARD_ID.LEADERBOARD_2, 894f);
		Leaderboard.Instance.submitScore( Config.LEADERBOARD_ID.LEADERBOARD_3, 651f);
		Leaderboard.Instance.submitScore( Config.LEADERBOARD_ID.LEADERBOARD_4, 523f);
		Leaderboard.Instance.submitScore( Config.LEADERBOARD_ID.LEADERBOARD_5, 657f);
	}
}
