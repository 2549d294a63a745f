/*
 * Reloads the current level; its scene index is the level's value plus 2.
 */
using UnityEngine;

public class RestartLevel : MonoBehaviour
{
	public void OnClick()
	{
		ScoreController.Instance.RestartScore();
		Advertisement.Instance.DestroyBanner();
		Application.LoadLevel( (int)Level.Instance.CurrentLevel + 2 );
	}
}
