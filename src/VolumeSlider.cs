/*
 * Binds a UISlider to one audio category's volume, saved under Cathegory + "Volume" with default
 * 0.8, and colours the thumb from the mute key every frame.
 */
using UnityEngine;

public class VolumeSlider : MonoBehaviour
{
	private bool m_bCanChangeVolume;
	
	void Start()
	{
		GetComponent<UISlider>().sliderValue = PlayerPrefs.GetFloat( Cathegory + "Volume", 0.8f );
		
		// For one second, slider changes, including any caused by the value set above, neither
		// change the volume nor clear mute.
		m_bCanChangeVolume = false;
		Invoke("EnableChangeVolume",1f);
	}
	
	// Update is called once per frame
	void Update()
	{
		if( PlayerPrefs.GetInt( Cathegory + "Mute", 0 ) == 1 )
			{
			Thumb.color = ColorConfig.Instance.getColor( MutedColor );
			}else
			{
			Thumb.color = ColorConfig.Instance.getColor( NormalColor );
			}
	}

	void OnSliderChange( float fVolume )
	{
		if( m_bCanChangeVolume )
			{
			AudioController.SetCategoryVolume( Cathegory, fVolume );
			PlayerPrefs.SetFloat( Cathegory + "Volume", fVolume );
			// Moving the slider also clears mute.
			PlayerPrefs.SetInt( Cathegory + "Mute", 0 );
			}
	}
	
	void EnableChangeVolume()
	{
		m_bCanChangeVolume = true;
	}
	
	public string Cathegory;
	
	public UISprite Thumb;
	public ColorConfig.COLOR NormalColor;
	public ColorConfig.COLOR MutedColor;
	
}
