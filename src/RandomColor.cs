/*
 * Tints the object once at start, adding to each colour channel a random amount from zero up to
 * that channel's range.
 */
using UnityEngine;

public class RandomColor : MonoBehaviour {


    public float RedRange = 0.1f;
    public float GreenRange = 0.1f;
    public float BlueRange = 0.1f;
    
	void Start () 
	{
        
	    float final_r = renderer.material.color.r + Random.Range(0.0f, RedRange);
        float final_g = renderer.material.color.g + Random.Range(0.0f, GreenRange);
        float final_b = renderer.material.color.b + Random.Range(0.0f, BlueRange);

        // The three-argument Color sets alpha to 1, so the material's alpha is replaced.
        renderer.material.color = new Color(
			 final_r,
			 final_g,
			 final_b
			);

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
