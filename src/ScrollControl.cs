/*
 * Pauses the credits scroll while pressed and resumes it on release.
 */
using UnityEngine;

public class ScrollControl : MonoBehaviour
{
	void OnPress (bool isDown) 
	{
	
	if (isDown)
		{
		CreditsView.Pause();
		}else
		{
		CreditsView.Resume();
		}
	}
	
	public CreditsView CreditsView; 
}
