/*
 * Decides when to offer a purchase after a won or lost game. Each result call bumps a counter. The
 * popup fires when the counter reaches FirstSuccessPopup or FirstFailurePopup the first time, and
 * the interval value after that; the counter then resets. Promote offers the item only when
 * MinDays have passed since the first run recorded in Awake and the shop item is still locked. The
 * no-argument variants pick the entry after the last promoted item in GameWinItems or
 * GameLoseItems.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndGamePopupManager : MonoBehaviour {
	private static EndGamePopupManager instance = null;
	public static EndGamePopupManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject newGameObj = new GameObject();
				instance = newGameObj.AddComponent< EndGamePopupManager >();
				newGameObj.name = instance.GetType().Name;
			}
			
			return instance;
		}
	}
	
	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			
			//Save the first time the game was launched
			if (PlayerPrefs.GetString("FirstRunDate", (0).ToString()) == (0).ToString())
				PlayerPrefs.SetString("FirstRunDate", System.DateTime.Now.Ticks.ToString());
		}
	}
	
	/// <summary>
	/// Counters and first-time flags live only for this session and are not saved.
	/// </summary>
	private void Start ()
	{
		//Bool to know if the popup needs to be shown
		m_bFirstSuccessPopup = true;
		
		m_bFirstFailurePopup = true;

		//initialize successPopup Sequences
		m_iSuccessPopupCount = 0;
		
		//initialize failurePopup Sequences
		m_iFailurePopupCount = 0;
		
		//First time BCFG
		m_bFirstTimeBcfg = true;
	}
	
	public void SuccessPopup()
	{
		SuccessPopup(false);
	}
	
	private void SuccessPopup (bool bIncludeAds)
	{
		if (GameWinItems.Count > 0)
			SuccessPopupWithAds(GameWinItems[(GameWinItems.IndexOf(m_eCurrentItem) + 1) % GameWinItems.Count]);
	}
	
	public void SuccessPopupWithAds()
	{
		SuccessPopup(true);
	}
	
	public void SuccessPopupWithAds(Config.SHOP_ITEM_ID siItemToPromote)
	{
		m_iSuccessPopupCount++;
		// The match is exact. With First 2 and Interval 5, the second win prompts, then the fifth
		// win after that, and so on.
		if (m_iSuccessPopupCount != (m_bFirstSuccessPopup ? FirstSuccessPopup : IntervalSuccessPopup))
			return;
		
		m_bFirstSuccessPopup = false;
		m_iSuccessPopupCount = 0;
		Promote(siItemToPromote);
	}
	
	public void FailurePopup()
	{
		FailurePopup (false);
	}
	
	public void FailurePopup(Config.SHOP_ITEM_ID siItemToPromote)
	{
		FailurePopup (siItemToPromote, false);
	}
	
	public void FailurePopup(bool bShowNow)
	{
		if (GameLoseItems.Count > 0)
			FailurePopup(GameLoseItems[(GameLoseItems.IndexOf(m_eCurrentItem) + 1) % GameLoseItems.Count], bShowNow);
	}
	
	public void FailurePopup(Config.SHOP_ITEM_ID siItemToPromote, bool bShowNow)
	{
		m_iFailurePopupCount++;
		// bShowNow skips the count check but still clears the first-time flag and the counter.
		if (!bShowNow && m_iFailurePopupCount != (m_bFirstFailurePopup ? FirstFailurePopup : IntervalFailurePopup))
			return;
		
		m_bFirstFailurePopup = false;
		m_iFailurePopupCount = 0;
		Promote(siItemToPromote);
	}
	
	private bool m_bFirstSuccessPopup, m_bFirstFailurePopup;
	private int m_iSuccessPopupCount, m_iFailurePopupCount;
	
	public int FirstSuccessPopup, IntervalSuccessPopup, FirstFailurePopup, IntervalFailurePopup;
	public List<Config.SHOP_ITEM_ID> GameWinItems, GameLoseItems;
	public int MinDays;
	
	private Config.SHOP_ITEM_ID m_eCurrentItem;
	
	private bool m_bFirstTimeBcfg;
	
	private void BuyItem ()
	{
		Shop.Instance.buyItem(m_eCurrentItem);
	}
	
	/// <summary>
	/// Offers the item in a Buy popup, once the minimum days have passed and while it is locked.
	/// </summary>
	private void Promote(Config.SHOP_ITEM_ID siItemToPromote)
	{
		m_eCurrentItem = siItemToPromote;
		// The item must be present in Shop.ListItems, since Find's result is read directly.
		if (IsMinDay() && !Shop.Instance.ListItems.Find(item => item.ID == m_eCurrentItem).Unlocked)
		{
			Popup.Instance.CreatePopup(Localization.instance.Get("PromotionTitle"), Localization.instance.Get("PromotionText"), Localization.instance.Get("Buy"), Localization.instance.Get("Cancel"));
			// BuyItem reads m_eCurrentItem when the button is clicked, not when the popup opens.
			Popup.Instance.OnButton1Click_2ButtonPopup += BuyItem;
		}
	}
	
	private bool IsMinDay ()
	{
		// Example: a first run three days ago with MinDays 3 gives Days 3, which passes. A missing
		// key parses as tick 0, which gives a very large gap.
		return (System.DateTime.Now - new System.DateTime(long.Parse(PlayerPrefs.GetString("FirstRunDate", (0).ToString())))).Days >= MinDays;
	}
}
