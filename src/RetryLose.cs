/*
 * Retries after a loss only when the GameController is neither helping nor showing a cleared
 * level, removing the ad banner first.
 */
using UnityEngine;

public class RetryLose : MonoBehaviour
{
	public void OnClick()
	{
		if( 		!GameObject.Find( "GameController" ).GetComponent<GameController>().isHelping
			&& 		GameObject.Find( "GameController" ).GetComponent<GameController>().GameStatus != GameController.GAME_STATUS.LEVEL_CLEARED )
		{
			Advertisement.Instance.DestroyBanner();
			Level.Instance.RetryLevelLose();
		}
		
	}
}
