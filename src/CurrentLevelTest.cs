using UnityEngine;

public class CurrentLevelTest : MonoBehaviour 
{
	void Start () 
	{
		// There is no break, so if IDs repeat the last match sets the label. No match leaves the
		// label unchanged.
		for(int A = 0; A < Level.Instance.LevelList.Count; A++)
		{
			if(Level.Instance.CurrentLevel == Level.Instance.LevelList[A].ID)
			{
				transform.GetComponent<UILabel>().text = Level.Instance.LevelList[A].TempleNumber + " - " + Level.Instance.LevelList[A].LevelNumber;
			}
		}
	}
}
