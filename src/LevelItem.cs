/*
 * Serializable per-level data: identifiers and display strings, completion, availability, step
 * count and undo tracking.
 */
using UnityEngine;

[System.Serializable]
public class LevelItem
{	
	public Config.LEVEL_ID ID;
	public string LevelName;
	public string LevelNumber;
	public string TempleNumber;
	public int Completed;
	public bool Avaliable;
	public int LevelSteps;
	
	public bool DidUndu;
	public int LevelUndos = 9999999;
	
	public string URLHelp = "http://www.youtube.com/watch?v=_4BObpNQqNo";
}
