/*
 * On click, opens the story view for StoryToShow, marked as watched from the menu.
 * CheckButtonEnabled enables the button and gives it the enabled color only when the "<story>
 * MOVIE" preference is nonzero.
 */
using UnityEngine;

public class WatchMovieButton : MonoBehaviour {
	
	public StoryView StoryView;
	
	public StoryView.eSTORY StoryToShow;
	
	void OnClick()
	{
		this.StoryView.StoryType = this.StoryToShow;
		this.StoryView.WatchingFromMenu=true;
		NavigationController.Instance.ChangeView(this.StoryView);
		
	}
	
	public void CheckButtonEnabled(){
		if(PlayerPrefs.GetInt(this.StoryToShow+" MOVIE",0) == 0){
			this.collider.enabled = false;
			this.GetComponentInChildren<UISlicedSprite>().color = ColorConfig.Instance.getColor (ColorConfig.COLOR.BUTTON_DISABLED);
		}else{
			this.collider.enabled = true;
			this.GetComponentInChildren<UISlicedSprite>().color = ColorConfig.Instance.getColor (ColorConfig.COLOR.BUTTON_ENABLED);
		}
	}
}
