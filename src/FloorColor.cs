using UnityEngine;

public class FloorColor : MonoBehaviour
{
	public GameObject Floor1;
	public GameObject Floor2;
	
	public bool debug;
	
    void Awake()
	{
		if( transform.position.x >= 0 )
			{
			// This snaps x and z to whole numbers. The 0.1 nudge away from zero stops 2.99
			// truncating to 2 or -2.99 to -2; z takes its own sign's nudge.
			transform.position=new Vector3( (int)(transform.position.x + 0.1f), transform.position.y, (int)(transform.position.z + (transform.position.z >= 0 ? 0.1f : -0.1f)) );
			}else
			{
			transform.position=new Vector3( (int)(transform.position.x - 0.1f), transform.position.y, (int)(transform.position.z + (transform.position.z >= 0 ? 0.1f : -0.1f)) );
			}
		
		if(debug == true)
		{
		Debug.Log("x: " + transform.position.x );
		Debug.Log("z: " + transform.position.z );
		Debug.Log("x + z: " + (transform.position.x + transform.position.z) );
		Debug.Log("x + z % 2: " + (transform.position.x + transform.position.z) % 2 );
		}
		
		// This makes a checkerboard: an even x+z shows Floor1. Any other remainder, including -1
		// for negative odd sums, shows Floor2.
		if( (transform.position.x + transform.position.z) % 2 == 0 )
			{
			Floor1.SetActiveRecursively(true);
			Floor2.SetActiveRecursively(false);
			}else
			{
			Floor1.SetActiveRecursively(false);
			Floor2.SetActiveRecursively(true);
			}
    }
}
