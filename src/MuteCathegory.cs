/*
 * Toggles mute for one audio category on click, stored in PlayerPrefs under Cathegory + "Mute" as
 * 1 or 0, and every frame sets MutedIcon from that key.
 */
using UnityEngine;

public class MuteCathegory : MonoBehaviour
{
	// Update is called once per frame
	void Update()
	{
		if( PlayerPrefs.GetInt( Cathegory + "Mute", 0 ) == 1 )
			{
			MutedIcon.enabled = true;
			}else
			{
			MutedIcon.enabled = false;
			}
	}
	
	void OnClick()
	{
		if( PlayerPrefs.GetInt( Cathegory + "Mute", 0 ) == 1 )
			{
			PlayerPrefs.SetInt( Cathegory + "Mute", 0 );
			// Unmuting restores the saved volume, default 0.8, rather than a fixed level.
			AudioController.SetCategoryVolume( Cathegory, PlayerPrefs.GetFloat( Cathegory + "Volume", 0.8f ) );
				
			MutedIcon.enabled = false;
			}else
			{
			PlayerPrefs.SetInt( Cathegory + "Mute", 1 );
			AudioController.SetCategoryVolume( Cathegory, 0 );
			
			MutedIcon.enabled = true;
			}
	}
	
	
	
	public string Cathegory;
	public UISprite MutedIcon;
}
