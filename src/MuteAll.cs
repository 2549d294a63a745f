using UnityEngine;

public class MuteAll : MonoBehaviour {
	
    /// <summary>
    /// The icon's enabled state is both the display and the toggle state that OnClick reads.
    /// </summary>
    public UISprite MutedIcon;
	// Update is called once per frame
	void Update () 
    {
        // Check that both music and sound effects are muted
        if(PlayerPrefs.GetInt("MusicMute", 0) == 1 && PlayerPrefs.GetInt("SFXMute", 0) == 1)
        {
            // Display muted icon
            MutedIcon.enabled = true;
        }
        else
        {
            // Hide muted icon
            MutedIcon.enabled = false;
        }
	}
	
	private void OnClick()
	{
        // Check if the muted icon is currently displayed
        if(MutedIcon.enabled)
        {
            // Toggle mute off
            PlayerPrefs.SetInt("MusicMute", 0);
            PlayerPrefs.SetInt("SFXMute", 0);

            // Set category volumes
            AudioController.SetCategoryVolume("Music", PlayerPrefs.GetFloat("MusicVolume", 0.8f));
            AudioController.SetCategoryVolume("SFX", PlayerPrefs.GetFloat("SFXVolume", 0.8f));
        }
        else
        {
            // Toggle mute on
            PlayerPrefs.SetInt("MusicMute", 1);
            // The mute flags and the category volumes are set together, so the stored state and
            // the audio match.
            PlayerPrefs.SetInt("SFXMute", 1);

            // Mute audio
            AudioController.SetCategoryVolume("Music", 0.0f);
            AudioController.SetCategoryVolume("SFX", 0.0f);
        }
	}

}
