using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Queues popups after a level: a new relic first, then each achievement in the Achievements list,
/// removing entries as they are handled.
/// </summary>
public class GameInfoController : MonoBehaviour {
	public List<string> Achievements;
	public List<UISprite> SpriteList;
	
	public bool NewRelic;
	public Relic RelicItem;
	public int RelicID;
	public string RelicLink;
	
	bool m_bIsShowingRelic;
	
	// Use this for initialization
	void Start () {
		m_bIsShowingRelic = false;
	}
	
	public void ShowRelics(){
		m_bIsShowingRelic = true;
		NewRelic = false;
		int RelicIconID = 0;
		// The last sprite whose name matches wins; with no match the first sprite is used.
		for(int i = 0; i < SpriteList.Count; i++){
			if(RelicItem.RelicName == SpriteList[i].name){
				RelicIconID = i;
			}
		}
		
		Popup.Instance.CreatePopup(SpriteList[RelicIconID], Localization.instance.Get("RelicPopupDescription"), Localization.instance.Get("Share"), Localization.instance.Get("Dismiss"));
		// Handlers unsubscribe themselves when clicked, so each popup adds them afresh.
		Popup.Instance.OnButton1Click_LevelClearedPopup += CallPostOnFacebook;
        Popup.Instance.OnButton2Click_LevelClearedPopup += ShowNextPopup;
	}
	
	public void CallPostOnFacebook(){
		Popup.Instance.OnButton1Click_LevelClearedPopup -= CallPostOnFacebook;
		m_bIsShowingRelic = false;
		FacebookSingleton.Instance.Post(Localization.instance.Get("FacebookGameTitle"), 
			RelicLink, 
			Localization.instance.Get("PostRelicCaption"), 
			Localization.instance.Get("PostRelicDescription") + " " + Localization.instance.Get(RelicItem.RelicName) + 
			". \n\n" + 
			Localization.instance.Get("FaceBookGameDescription"));
		// Shared instead of dismissed: the rest goes on as after Dismiss.
		ShowNextPopup();
	}
	
	public void ShowNextPopup(){
		Popup.Instance.OnButton2Click_LevelClearedPopup -= ShowNextPopup;
		// Dismissed without sharing: the share handler goes too, or the next popup's Share posts
		// this relic.
		Popup.Instance.OnButton1Click_LevelClearedPopup -= CallPostOnFacebook;
		m_bIsShowingRelic = false;
		ShowInfo();
	}
	
	public void ShowAchievements(){
		
		int AchievIconID = 0;
		int AchievNameID = 0;
		// Both indices come from the sprite position, so the name key is "Achiev" plus sprite
		// index plus one. The popup shows Achievements[0], the entry that Share and Dismiss
		// act on.
		for(int i = 0; i < SpriteList.Count; i++){
			if(Achievements[0] == SpriteList[i].name){
				AchievIconID = i;
				AchievNameID = i;
			}
		}
		Popup.Instance.CreatePopup(SpriteList[AchievIconID], 
			Localization.instance.Get("Achiev" + (AchievNameID + 1) + "Name") + 
			" " + Localization.instance.Get("AchievUnlocked"), 
			Localization.instance.Get("Share"), 
			Localization.instance.Get("Dismiss"));
		Popup.Instance.OnButton1Click_LevelClearedPopup += PostOnFacebook;
		Popup.Instance.OnButton2Click_LevelClearedPopup += ShowNextAchievement;
	}
	
	public void PostOnFacebook(){
		string Link = string.Empty;
		for(int i = 0; i < Achievement.Instance.AchievementsList.Count; i++){
			if(Achievement.Instance.AchievementsList[i].IconUnlocked == Achievements[0]){
				Link = Achievement.Instance.AchievementsList[i].IconLink;
			}
		}
		Popup.Instance.OnButton1Click_LevelClearedPopup -= PostOnFacebook;
		FacebookSingleton.Instance.Post(Localization.instance.Get("FacebookGameTitle"), 
			Link, 
			Localization.instance.Get("PostAchievementTitle"), 
			Localization.instance.Get("PostAchievementDescription") + " " + Achievements[0] + 
			". \n\n" + 
			Localization.instance.Get("FaceBookGameDescription"));
		// Removes the shared entry and shows the next, as the second button does.
		ShowNextAchievement();
	}
	
	public void ShowNextAchievement(){
		// Dismissed without sharing: the share handler goes too, or the next popup's Share posts
		// twice.
		Popup.Instance.OnButton1Click_LevelClearedPopup -= PostOnFacebook;
		Achievements.RemoveAt(0);
		if(Achievements.Count > 0){
			ShowAchievements();
		}
		// Unsubscribes after ShowAchievements has subscribed again, so this line removes the
		// handler that was just added.
		Popup.Instance.OnButton2Click_LevelClearedPopup -= ShowNextAchievement;
	}
	
	public void ShowInfo(){
		if(NewRelic){
			ShowRelics();
		}
		// While the relic popup is open, achievements wait until ShowNextPopup calls back here.
		if(Achievements.Count > 0 && !m_bIsShowingRelic){
			ShowAchievements();
		}
	}
}
