/*
 * On selection, pops its target to the release scale, eases back to the scale saved in Awake, and
 * switches the localization language and reloads house ads. tweenTarget must be assigned before
 * Awake runs.
 */
using UnityEngine;

public class UICheckboxTween : MonoBehaviour
{	
	public Transform tweenTarget;
	public float duration;
	public Vector3 release = new Vector3(1.2f, 1.2f, 1.2f);
	public Vector3 originalScale;
	public string Language;
	
	private void Awake()
	{
		originalScale = tweenTarget.localScale;
	}
	
	void OnSelect (bool selected)
	{
		if (enabled)
		{
			// The selected argument is not checked, so both selecting and deselecting run the pop
			// and the language switch.
			tweenTarget.localScale = release;
			TweenScale.Begin(tweenTarget.gameObject, this.duration, originalScale).method = UITweener.Method.EaseInOut;
			
			if (Localization.instance != null)
			{
				Localization.instance.currentLanguage = Language;
				HouseAds.Instance.LoadOnlineAds();
			}
		}
	}
}
