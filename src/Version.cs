using UnityEngine;

public class Version : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Clears the label at start, so no version text is shown.
		GetComponent<UILabel>().text = string.Empty;
	}
}
