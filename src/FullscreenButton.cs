/*
 * Each GUI pass draws a 20×20 button in the top-right corner, showing the minimize icon while in
 * fullscreen, and toggles fullscreen mode when clicked.
 */
using UnityEngine;

public class FullscreenButton : MonoBehaviour {
	public Texture IconFullscreen;
	public Texture IconMinimize;
	Texture Icon;
	
	// Use this for initialization
	void Start () {
		Icon = IconFullscreen;
	}
	
	void OnGUI () {
		if (Screen.fullScreen)
		{
			Icon = IconMinimize;
		}
		else
		{
			Icon = IconFullscreen;
		}
		
		if (GUI.Button(new Rect(Screen.width - 22,2,20,20), Icon))
		{
			Screen.fullScreen = !Screen.fullScreen;
		}
	}
}
