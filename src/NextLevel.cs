/*
 * Completes the level with a random Chance from 1 to 9, the upper bound excluded.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour
{
	public void OnClick()
	{
		int Chance = Random.Range(1, 10);
		
		Level.Instance.CompleteLevel( Chance );
	}
}
