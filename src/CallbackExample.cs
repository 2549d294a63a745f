/*
 * Callback targets: PlaySound parses its string argument into the AudioSource volume and plays it,
 * and ChangeToYellow tints the renderer.
 */
using UnityEngine;

public class CallbackExample : MonoBehaviour 
{
	void PlaySound(string volume)
	{
		Debug.Log("called back");
		
		GetComponent<AudioSource>().volume = float.Parse(volume);
		GetComponent<AudioSource>().Play();
	}

	void ChangeToYellow()
	{
		renderer.material.color = Color.yellow;
	}
}
