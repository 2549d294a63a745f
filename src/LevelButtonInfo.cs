/*
 * Drives one level-select button. UpdateButtonInfo finds its level in Level.Instance.LevelList and
 * reads undo count, availability and stars from PlayerPrefs keys built from the level ID, then
 * sets stars, the lock overlay, and a mark shown by Resize 0.1 s later for levels saved with zero
 * undos. LoadLevel plays an available level, except that LEVEL_2_1 needs a share or purchase and
 * LEVEL_3_1 a purchase; blocked cases raise the same Share, Buy and social popup chain, each step
 * delayed 0.5 s.
 */
using UnityEngine;

public class LevelButtonInfo : MonoBehaviour
{
	public GameObject MarkOne;
	public GameObject Unavaliable;
	
	public GameObject Star1LevelSelect;
	public GameObject Star2LevelSelect;
	public GameObject Star3LevelSelect;
	
	private bool m_bDidShare;
	private bool m_bDidBuy;
	
	public Config.LEVEL_ID m_ButtonID;
	public int Complete;
	public bool Available;
	public UILabel LevelNumber;
	public string strLevelNumber;
	
	public int NumberOfStarsLevelSelect;
	
	
	public void Start()
	{
		m_bDidShare = PlayerPrefs.GetInt( "Share", 0 ) ==1;
		// Purchase is read from PlayerPrefs under the first shop item's ID, stored as 1 once
		// bought.
		m_bDidBuy = PlayerPrefs.GetInt( Shop.Instance.ListItems[0].ID.ToString(), 0 ) == 1;
	}
	
	public void UpdateButtonInfo()
	{
		
		// The mark is hidden by zero scale until Resize runs for levels cleared without an undo.
		MarkOne.transform.localScale=new Vector3(0, 0, 0);
		
		for( int i = 0; i < Level.Instance.LevelList.Count; i++ )
		{
			if( m_ButtonID == Level.Instance.LevelList[i].ID )
			{
				// Defaults to 1, so a level with no saved undo count never shows the mark.
				Complete = PlayerPrefs.GetInt( Level.Instance.LevelList[i].ID.ToString() + "_Undos", 1);
				// Without a saved key the level counts as locked.
				Available = PlayerPrefs.GetInt( Level.Instance.LevelList[i].ID.ToString() + "Available", 0) == 1;
				
				LevelNumber.text = strLevelNumber;
				
				// Stars default to 0, so an unplayed level shows none.
				NumberOfStarsLevelSelect = PlayerPrefs.GetInt(Level.Instance.LevelList[i].ID.ToString()+"_Stars",0);
				
			}
		}
		// All stars go off first, so a pooled button reused after a reset keeps no old stars.
		// Counts outside 1 to 3 show none.
		Star1LevelSelect.GetComponent<UISprite>().enabled = false;
		Star2LevelSelect.GetComponent<UISprite>().enabled = false;
		Star3LevelSelect.GetComponent<UISprite>().enabled = false;
		if (NumberOfStarsLevelSelect == 1)
		{
			Star1LevelSelect.GetComponent<UISprite>().enabled = true;
		}
		if (NumberOfStarsLevelSelect == 2)
		{
			Star1LevelSelect.GetComponent<UISprite>().enabled = true;
			Star2LevelSelect.GetComponent<UISprite>().enabled = true;
		}
		if (NumberOfStarsLevelSelect == 3)
		{
			Star1LevelSelect.GetComponent<UISprite>().enabled = true;
			Star2LevelSelect.GetComponent<UISprite>().enabled = true;
			Star3LevelSelect.GetComponent<UISprite>().enabled = true;
		}
		
		// Only a saved undo count of exactly 0 triggers the mark.
		if( Complete == 0 )
			{
			Invoke ( "Resize", 0.1f );
			}
		// A locked button blanks its number and shows the overlay; the two checks cover both
		// states so a reused button is reset either way.
		if( !Available )
			{
			Unavaliable.active = true;
			LevelNumber.text = string.Empty;
			}
		
		if( Available )
			{
			Unavaliable.active = false;
			}
	}
	
	public void Resize()
		{
		// Scale 150 undoes the zero scale set at the top of UpdateButtonInfo.
		MarkOne.transform.localScale=new Vector3(150, 150, 1);
		
		MarkOne.GetComponent<Rotate>().RotateCamada();
		
		}
	
	public void setID( Config.LEVEL_ID ID )
	{
		m_ButtonID = ID;
	}
	
	public void LoadLevel()
	{
		if( Available )
		{
			SelectLevelView.instance.SetFirstTime();
			AchievementView.instance.SetFirstTime();
			// Flags are read again at click time, so a share or purchase made after Start still
			// counts.
			m_bDidShare = PlayerPrefs.GetInt( "Share", 0 ) ==1;
			m_bDidBuy = PlayerPrefs.GetInt( Shop.Instance.ListItems[0].ID.ToString(), 0 ) == 1;

			if(    m_ButtonID == Config.LEVEL_ID.LEVEL_2_1
				&& m_bDidShare == false
				&& m_bDidBuy == false )
			{
				Popup.Instance.CreatePopup( Localization.instance.Get("Temple2")
					, Localization.instance.Get("CantPlayTemple2")
					, Localization.instance.Get("Share")
					, Localization.instance.Get("Buy")
					, Localization.instance.Get("Cancel") );
				Popup.Instance.OnButton1Click_3ButtonPopup += Share;
				Popup.Instance.OnButton2Click_3ButtonPopup += BuyItem;
			}
			else if (m_ButtonID == Config.LEVEL_ID.LEVEL_3_1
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
				// Reached only for available levels that pass both gates.
				Level.Instance.PlayLevel(m_ButtonID);				
			}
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
