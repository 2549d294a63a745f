/*
 * Serializable per-platform configuration for Android and iOS: app and analytics IDs, store links,
 * ad IDs, Facebook credentials, shop item IDs and platform credits.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AndroidIDs
{
	//Social
	public string AppID;
	public string FlurryID;
	public string LinkRating;
	public string LinkMoreGames;
	public string AdMobID;
	public string RevMobID;
	public string DeveloperMarketKey;
	public string VersionNumber;
	//Facebook
	public string FacebookID;
	public string FacebookSecret;
	
	//Shop
	public List<string> ShopItemIDs;
	public List<CreditItem> PlatformCredits;
}

[System.Serializable]
public class iOSIDs
{
	public string AppID;
	public string FlurryID;
	/// <summary>
	/// Only the iOS set carries GC achievement and leaderboard ID lists.
	/// </summary>
	public List<string> GCAchievementIDs;
	public List<string> GCLeaderboardID;	
	public string LinkRating;
	public string LinkMoreGames;
	public string AdWhirlID;
	public string RevMobID;
	public string VersionNumber;
	//Facebook
	public string FacebookID;
	public string FacebookSecret;
	
	//Shop
	public List<string> ShopItemIDs;
	public List<CreditItem> PlatformCredits;
}
