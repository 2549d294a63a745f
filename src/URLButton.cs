/*
 * Opens URL on click, doing nothing when it is null or empty.
 */
using UnityEngine;

public class URLButton : MonoBehaviour
{
	public string URL;
	
	void OnClick()
	{
		if (!string.IsNullOrEmpty(URL))
		{
			Application.OpenURL(URL);
		}
	}
}
