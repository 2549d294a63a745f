using UnityEngine;

public class VolumeLabel : MonoBehaviour
{
	// Update is called once per frame
	void Update()
	{
		// The volume is shown as a whole percentage and truncated, so 0.856 reads 85.
		GetComponent<UILabel>().text = (int)(AudioController.GetCategoryVolume(Cathegory) * 100 ) + string.Empty;
	}
	
	
	public string Cathegory;
}
