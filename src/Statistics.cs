/*
 * Counts app launches in one persistent object, storing the running total in PlayerPrefs under
 * "LaunchCount".
 */
using UnityEngine;

public class Statistics : MonoBehaviour 
{
	public int LaunchCount;
	
	private static Statistics instance = null;
	
	public static Statistics Instance {
		get{
			if(instance == null)
			{
				var obj = new GameObject();
				instance = obj.AddComponent<Statistics>();
				obj.name = "Statistics";
			}
			return instance;
		}
	}

	private void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(this.gameObject);
		}else
		{
			instance = this;
			DontDestroyOnLoad(this.gameObject);
			
			// Only the surviving instance counts, so a stored 4 becomes 5 when it first wakes, not
			// again on later scene loads.
			DoStats();
		}
	}

	private void DoStats()
	{
		LaunchCount = PlayerPrefs.GetInt("LaunchCount", 0);
		LaunchCount++;
		PlayerPrefs.SetInt("LaunchCount", LaunchCount);
	}
}
