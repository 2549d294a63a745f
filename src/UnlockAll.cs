/*
 * On click, sets LEVEL_5_9 as the last available level, then calls Level.UnlockAll.
 */
using UnityEngine;

public class UnlockAll : MonoBehaviour 
{
	void OnClick ()
	{
		Level.Instance.LastLavelAvaliable = Config.LEVEL_ID.LEVEL_5_9;
		Level.Instance.UnlockAll();
	}
}
