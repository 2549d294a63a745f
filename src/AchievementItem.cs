/*
 * Serializable achievement record holding an ID, progress toward a total and three icon strings,
 * with derived percentage and completion values.
 */
using System;
using UnityEngine;


[Serializable]
public class AchievementItem {

	public Config.ACHIEVEMENT_ID ID;
	public int Progress;
	public int Total;
	public string IconLocked;
	public string IconUnlocked;
	public string IconLink;

	/// <summary>
	/// Truncates toward zero, so Progress 3 of Total 4 gives 75, and 2 of 3 gives 66.
	/// </summary>
	public int Percentage {
		get { return ((int) (((float) this.Progress / (float) this.Total) * 100.0f)); }
	}

	/// <summary>
	/// Uses &gt;=, so progress past Total still counts as completed.
	/// </summary>
	public bool Completed {
		get {
			if (this.Progress >= this.Total) {
				return true;
			}
			return false;
		}
	}

}
