using UnityEngine;
using System.Collections.Generic;

public class Config : MonoBehaviour {
	private static Config instance = null;
	public static Config Instance
	{
		get
		{
			if (instance == null)
			{
				// When none exists, a bare Config is made, so its links and IDs are empty.
				GameObject newGameObj = new GameObject();
				instance = newGameObj.AddComponent< Config >();
				newGameObj.name = "Config";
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
			// Runs only on the surviving instance, so the sleep setting is applied once.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
	}
	
	public IOS_VERSION		iOSVersion;
	
	public string		LinkFacebook;
	public string		LinkTwitter;
	
	public string PlayerFBID;
	
	public AndroidIDs		Android;
	public iOSIDs			iOS;
	public iOSIDs			iOS_int;
	
	public List<CreditItem>	Credits;
	
	public string Copyright;
	public string TwitterID;
	public string TwitterSecret;
	
	public enum LEADERBOARD_ID
	{
		LEADERBOARD_1,
		LEADERBOARD_2,
		LEADERBOARD_3,
		LEADERBOARD_4,
		LEADERBOARD_5
	};
	
	/// <summary>
	/// Achievement uses these names as PlayerPrefs keys through ToString, so renaming one would
	/// orphan its saved progress.
	/// </summary>
	public enum ACHIEVEMENT_ID
	{
		Achiev_1,
		Achiev_2,
		Achiev_3,
		Achiev_4,
		Achiev_5,
		Achiev_6,
		Achiev_7,
		Achiev_8, 
	    Achiev_9,
	    Achiev_10
	};
	
	public enum IOS_VERSION
	{
		GLOBAL,				//iTunes Global
		INTERNATIONAL		//iTunes International
	};
	
	/// <summary>
	/// Each world takes twenty consecutive values starting at (world - 1) * 20. For example,
	/// LEVEL_3_5 is 40 + 4 = 44. The explicit starts at 20, 40, 60 and 80 equal what counting on
	/// would give.
	/// </summary>
	public enum LEVEL_ID
	{
		LEVEL_1_1 =0, LEVEL_1_2, LEVEL_1_3, LEVEL_1_4, LEVEL_1_5, LEVEL_1_6, LEVEL_1_7, LEVEL_1_8, LEVEL_1_9, LEVEL_1_10,
		LEVEL_1_11, LEVEL_1_12, LEVEL_1_13, LEVEL_1_14, LEVEL_1_15, LEVEL_1_16, LEVEL_1_17, LEVEL_1_18, LEVEL_1_19, LEVEL_1_20,
		
		LEVEL_2_1 =20, LEVEL_2_2, LEVEL_2_3, LEVEL_2_4, LEVEL_2_5, LEVEL_2_6, LEVEL_2_7, LEVEL_2_8, LEVEL_2_9, LEVEL_2_10,
		LEVEL_2_11, LEVEL_2_12, LEVEL_2_13, LEVEL_2_14, LEVEL_2_15, LEVEL_2_16, LEVEL_2_17, LEVEL_2_18, LEVEL_2_19, LEVEL_2_20,
		
		LEVEL_3_1 =40, LEVEL_3_2, LEVEL_3_3, LEVEL_3_4, LEVEL_3_5, LEVEL_3_6, LEVEL_3_7, LEVEL_3_8, LEVEL_3_9, LEVEL_3_10,
		LEVEL_3_11, LEVEL_3_12, LEVEL_3_13, LEVEL_3_14, LEVEL_3_15, LEVEL_3_16, LEVEL_3_17, LEVEL_3_18, LEVEL_3_19, LEVEL_3_20,
		
		LEVEL_4_1 =60, LEVEL_4_2, LEVEL_4_3, LEVEL_4_4, LEVEL_4_5, LEVEL_4_6, LEVEL_4_7, LEVEL_4_8, LEVEL_4_9, LEVEL_4_10,
		LEVEL_4_11, LEVEL_4_12, LEVEL_4_13, LEVEL_4_14, LEVEL_4_15, LEVEL_4_16, LEVEL_4_17, LEVEL_4_18, LEVEL_4_19, LEVEL_4_20,
		
		LEVEL_5_1 =80, LEVEL_5_2, LEVEL_5_3, LEVEL_5_4, LEVEL_5_5, LEVEL_5_6, LEVEL_5_7, LEVEL_5_8, LEVEL_5_9, LEVEL_5_10,
		LEVEL_5_11, LEVEL_5_12, LEVEL_5_13, LEVEL_5_14, LEVEL_5_15, LEVEL_5_16, LEVEL_5_17, LEVEL_5_18, LEVEL_5_19, LEVEL_5_20,
	};
	
	/// <summary>
	/// The shop has a single item, so any rotation through the promotion lists always lands on
	/// ITEM_1.
	/// </summary>
	public enum SHOP_ITEM_ID
	{
		ITEM_1
	};
}
