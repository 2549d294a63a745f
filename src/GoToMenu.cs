/*
 * Leaves gameplay for scene index 1, marking the return as from in-game, disabling pause and
 * resetting the score.
 */
using UnityEngine;
using System.Collections;

public class GoToMenu : MonoBehaviour
{
	public void OnClick()
		{
		Level.Instance.FromInGame = true;
		EventController.Instance.CanPause = false;
		
    	Application.LoadLevelAsync(1);
		ScoreController.Instance.RestartScore();
		}
	
	public IEnumerator Menu()
	{
	AsyncOperation async = Application.LoadLevelAsync(1);
	yield return async;
	}
}
