/*
 * Public methods that each forward to the shared Achievement instance for one fixed achievement
 * ID. They add progress for IDs 1 to 7 and unlock IDs 8 to 10 outright.
 */
using UnityEngine;

public class SetAchievement : MonoBehaviour {
	 
	 
	/// <summary>
	/// The step sizes are fixed per method: 1 for most IDs, 2 for Achiev_2 and 5 for Achiev_3.
	/// </summary>
	public void SetAchievements1() {
		Achievement.Instance.AddAchievementProgress (Config.ACHIEVEMENT_ID.Achiev_1, 1);
	}
	public void SetAchievements2() {
		Achievement.Instance.AddAchievementProgress (Config.ACHIEVEMENT_ID.Achiev_2, 2);
	}
	public void SetAchievements3() {
		Achievement.Instance.AddAchievementProgress (Config.ACHIEVEMENT_ID.Achiev_3, 5);
	}
	public void SetAchievements4() {
		Achievement.Instance.AddAchievementProgress (Config.ACHIEVEMENT_ID.Achiev_4, 1);
	}
	public void SetAchievements5() {
		Achievement.Instance.AddAchievementProgress (Config.ACHIEVEMENT_ID.Achiev_5, 1);
	}
	public void SetAchievements6() {
		Achievement.Instance.AddAchievementProgress (Config.ACHIEVEMENT_ID.Achiev_6, 1);
	}
	public void SetAchievements7() {
		Achievement.Instance.AddAchievementProgress (Config.ACHIEVEMENT_ID.Achiev_7, 1);
	}
	/// <summary>
	/// These methods call UnlockAchievement instead of adding progress, so they pass no amount.
	/// </summary>
	public void SetAchievements8() {
		Achievement.Instance.UnlockAchievement (Config.ACHIEVEMENT_ID.Achiev_8);
	}
	public void SetAchievements9() {
		Achievement.Instance.UnlockAchievement (Config.ACHIEVEMENT_ID.Achiev_9);
	}
	public void SetAchievements10() {
		Achievement.Instance.UnlockAchievement (Config.ACHIEVEMENT_ID.Achiev_10);
	}
}
