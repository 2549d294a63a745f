 /*
  * Advances from a finished level to the next unless a gate blocks it. After LEVEL_1_20 the player
  * needs a share, the first shop item, or active 24-hour mode; after LEVEL_2_20 only a purchase
  * works. Blocked cases show a popup whose buttons lead to Share or BuyItem, and Share opens a
  * second popup choosing Facebook or Twitter, each step delayed 0.5 s by Invoke. Otherwise it
  * switches to the loading view, resets the score and moves CurrentLevel one value on.
  */
 using UnityEngine;

public class GoToNextLevel : MonoBehaviour
{
	public GameView LoadingView;
	private bool m_bDidShare;
	private bool m_bDidBuy;

	void OnClick()
	{
		NextLevel();
	}
	
	public void NextLevel()
		{
		// A share is recorded in PlayerPrefs as 1 under "Share"; absent counts as not shared.
		m_bDidShare = PlayerPrefs.GetInt( "Share", 0 ) ==1;
		// Purchase here comes from the shop's Unlocked flag on its first item.
		m_bDidBuy = Shop.Instance.ListItems[0].Unlocked;
		

		if(    Level.Instance.CurrentLevel == Config.LEVEL_ID.LEVEL_1_20
			&& m_bDidShare == false
			&& m_bDidBuy == false 
			&& Controller24h.Instance.Is24Active == false )
		{
			Popup.Instance.CreatePopup( Localization.instance.Get("Temple2")
				, Localization.instance.Get("CantPlayTemple2")
				, Localization.instance.Get("Share")
				, Localization.instance.Get("Buy")
				, Localization.instance.Get("Cancel") );	
			Popup.Instance.OnButton1Click_3ButtonPopup += Share;
			Popup.Instance.OnButton2Click_3ButtonPopup += BuyItem;
			
		}
		else if (Level.Instance.CurrentLevel == Config.LEVEL_ID.LEVEL_2_20
			&& m_bDidBuy == false )
		{
				Popup.Instance.CreatePopup( Localization.instance.Get("Temple3")
					, Localization.instance.Get("CantPlayTemple3")
					, Localization.instance.Get("Buy")
					, Localization.instance.Get("Cancel") );	
				Popup.Instance.OnButton1Click_2ButtonPopup += BuyItem;
		}
		else
		{
			NavigationController.Instance.ChangeView( LoadingView );
			ScoreController.Instance.RestartScore();
			// LastLevelPlayed is one value before CurrentLevel, so j below equals CurrentLevel's
			// integer value; e.g. CurrentLevel 5 gives LastLevelPlayed 4 and j 5, used directly as
			// a LevelList index.
			Level.Instance.LastLevelPlayed = (Config.LEVEL_ID) ( (int) Level.Instance.CurrentLevel - 1);
			for( int i = 0; i < Level.Instance.LevelList.Count; i++ )
				{
			    	if( Level.Instance.CurrentLevel == Level.Instance.LevelList[i].ID )
						{
						int j = (int) Level.Instance.LastLevelPlayed + 1;
						if(Level.Instance.LevelList[j] != null )
							{
							Level.Instance.AdvanceLevel(Level.Instance.LevelList[j].ID);
							}
						}
			    }
			// The next level is simply the next integer value of LEVEL_ID.
			Level.Instance.CurrentLevel = (Config.LEVEL_ID) ( (int) Level.Instance.CurrentLevel + 1);
		}
			
			
		}
			
	public void Share()
		{
		Invoke("ChooseShare", 0.5f);
		}

	public void BuyItem()
		{
		Shop.Instance.buyItem( Config.SHOP_ITEM_ID.ITEM_1 );
		}
	
	/// <summary>
	/// Button 1 routes to Facebook and button 2 to Twitter, each posted after a further 0.5 s.
	/// </summary>
	public void ChooseShare()
		{
			Popup.Instance.CreatePopup( Localization.instance.Get("Temple2")
				, Localization.instance.Get("ChooseSocialNetwork")
				, "Facebook"
				, "Twitter"
				, Localization.instance.Get("Cancel") );	
			Popup.Instance.OnButton1Click_3ButtonPopup += PostShare;
			Popup.Instance.OnButton2Click_3ButtonPopup += PostTweet;
		}
		
	public void PostShare()
		{
		Invoke("PostFacebook", 0.5f);
		}
		
	public void PostTweet()
		{
		Invoke("PostTwitter", 0.5f);
		}
			
	public void PostFacebook()
		{
			FacebookSingleton.Instance.Post();
		}
			
	public void PostTwitter()
		{
			TwitterSingleton.Instance.Post( Localization.instance.Get("PostOnTwitter") );
		}	
}
