/*
 * Button that reports its assigned AchievementItem to any OnAchievementSelected subscribers when
 * clicked.
 */
using UnityEngine;


public class AchievementButtonInfo : MonoBehaviour {

	public AchievementItem Achievement;

	public delegate void AchievementDelegate(AchievementItem auxAchievement);
	public event AchievementDelegate OnAchievementSelected;

	/// <summary>
	/// Does nothing when no handler is subscribed.
	/// </summary>
	void OnClick() {
		if (OnAchievementSelected != null) {
			OnAchievementSelected(this.Achievement);
		}
	}

}
