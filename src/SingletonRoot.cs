/*
 * Empty persistent singleton. Instance creates a named object when none exists, and Awake destroys
 * later copies so one instance survives scene loads.
 */
using UnityEngine;

public class SingletonRoot : MonoBehaviour
{
	private static SingletonRoot instance = null;
	public static SingletonRoot Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject newGameObj = new GameObject();
				instance = newGameObj.AddComponent< SingletonRoot >();
				newGameObj.name = instance.GetType().Name;
			}
			
			return instance;
		}
	}
	
	public void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
}
