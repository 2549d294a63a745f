/*
 * At Awake, applies saved audio per category: muted gets volume 0, otherwise the saved volume,
 * defaulting to 0.8.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadAudioSettings : MonoBehaviour
{
	
	private void Awake()
	{
			
		foreach( string Cathegory in AudioCathegories )
			{
			if( PlayerPrefs.GetInt( Cathegory + "Mute", 0 ) == 1 )
				{
				AudioController.SetCategoryVolume( Cathegory, 0f );
				}
			else
				{
				AudioController.SetCategoryVolume( Cathegory, PlayerPrefs.GetFloat( Cathegory + "Volume", 0.8f ) );
				}
			}
	}
	
	public List<string> AudioCathegories;
}
