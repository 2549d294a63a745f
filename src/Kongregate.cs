/*
 * Connects to the Kongregate web API when the page provides it and submits player statistics.
 * Start asks the page script to initialize the API. The page then calls OnKongregateAPILoaded with
 * the user id, name and token separated by "|". Two seconds later, the relic and star totals from
 * PlayerPrefs are submitted. SubmitStatistic does nothing until the API has loaded.
 */
using UnityEngine;
using System;

public class Kongregate : Singleton<Kongregate> {
	
	public static bool isKongregate;
	public static uint userId;
	public static string username = "Guest";
	public static string gameAuthToken = string.Empty;
	
	void Start() {
		Application.ExternalEval( "if(typeof(kongregateUnitySupport) != 'undefined'){" + "	kongregateUnitySupport.initAPI('" + this.gameObject.name + "', 'OnKongregateAPILoaded');" + "};");
	}
	 
	void OnKongregateAPILoaded(string userInfoString) {
		isKongregate = true;
		string[] vars= new string[3]; 
        vars = userInfoString.Split("|"[0]);
        userId = UInt32.Parse(vars[0]);
		username = vars[1];
		gameAuthToken = vars[2];
		Invoke("LoadPlayerPrefsToLongregate", 2);
	}
	
	public void LoadPlayerPrefsToLongregate()
	{
		int totalRelics = 0;
		for(int i=0;i<5;i++)
			totalRelics+= PlayerPrefs.GetInt("Relic "+(i+1),0);
				
		SubmitStatistic("relics_found", totalRelics);
		SubmitStatistic("stars_collected", PlayerPrefs.GetInt("TotalOfStars",0));
	}
	
	public static void SubmitStatistic(string stat, int val) {
		if (isKongregate) {
			Application.ExternalCall("kongregate.stats.submit", stat, val);
		}
	}
}
