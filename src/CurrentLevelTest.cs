/*
 * Writes the current level's temple and level numbers, like "2 - 5", to this object's label; with
 * no matching ID the label keeps its text.
 */
using UnityEngine;

public class CurrentLevelTest : MonoBehaviour 
{
	void Start () 
	{
		for(int i = 0; i < Level.Instance.LevelList.Count; i++)
		{
			if(Level.Instance.CurrentLevel == Level.Instance.LevelList[i].ID)
			{
				transform.GetComponent<UILabel>().text = Level.Instance.LevelList[i].TempleNumber + " - " + Level.Instance.LevelList[i].LevelNumber;
			}
		}
	}
}
