using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T instance;

	public static T Instance {
		get {
			// Reuse any instance already in the scene first, and create a new one only if none
			// exists.
			if (instance == null) {
				instance = (T) FindObjectOfType (typeof(T));
				
				if (instance == null){
					var obj = new GameObject ();
					instance = obj.AddComponent<T> ();
					obj.name = instance.GetType().Name;
					// New instances are grouped under one "Singletons" object, and
					// DontDestroyOnLoad on that parent keeps them across scene loads.
					GameObject singletons = GameObject.Find("Singletons");
					if(singletons == null){
						singletons = new GameObject ();
						singletons.name = "Singletons";
						DontDestroyOnLoad (singletons);
					}
					obj.transform.parent = singletons.transform;
				}
			}
			return instance;
		}
	}


	// Below are the optional (but useful) parts of the singleton class
	// If you need to use the Awake method, be sure to use the override keyword and call this base method
	public virtual void Awake ()
	{
		// A second copy destroys its whole GameObject, so the first instance survives.
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
		} else {
			instance = this as T;
			DontDestroyOnLoad (this.gameObject);
		}
	}
}
