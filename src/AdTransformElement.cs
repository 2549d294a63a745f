/*
 * Moves and scales this object between two layouts depending on whether an ad is shown. Start
 * applies the no-ad layout and subscribes to Advertisement.Instance.OnShowAd, and OnDestroy
 * removes that handler.
 */
using UnityEngine;

public class AdTransformElement : MonoBehaviour
{
	/// <summary>
	/// Makes the switch happen once; nothing shown resets it.
	/// </summary>
	private bool m_bAlreadyChanged;
	public Vector3 PositionWithAd;
	public Vector3 PositionWithoutAd;
	public Vector3 ScaleWithAd = new Vector3(1, 1, 1);
	public Vector3 ScaleWithoutAd = new Vector3(1, 1, 1);

	private void Start()
	{
		m_bAlreadyChanged = false;

		this.transform.localPosition = PositionWithoutAd;
		this.transform.localScale = ScaleWithoutAd;

		Advertisement.Instance.OnShowAd += RepositionWithAds;
	}

	public void RepositionWithAds()
	{
		// Only small screens, with both width and height under 1000 pixels, switch to the ad
		// layout.
		if (!m_bAlreadyChanged 
		    && Screen.width < 1000 
		    && Screen.height < 1000)
		{
			this.transform.localPosition = PositionWithAd;
			this.transform.localScale = ScaleWithAd;
			m_bAlreadyChanged = true;
		}
	}

	private void OnDestroy()
	{
		Advertisement.Instance.OnShowAd -= RepositionWithAds;
	}

}
