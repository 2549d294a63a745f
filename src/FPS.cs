/*
 * Shows the frame rate on this object's UILabel, measured by a coroutine that loops forever, every
 * frequency seconds.
 */
using UnityEngine;
using System.Collections;

public class FPS : MonoBehaviour 
	{
	public float frequency= 0.5f; //Update frequency (seconds)
	public int FramesPerSec { get; protected set; }
	
	void Start() 
		{
		StartCoroutine(FPSRoutine());
		}
	
	IEnumerator FPSRoutine() 
		{
		while(true) 
			{
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency);
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;
			// Frames counted over real time elapsed; e.g. 28 frames in 0.5 s gives 56 fps.
			FramesPerSec = Mathf.RoundToInt( frameCount / timeSpan );
				transform.GetComponent<UILabel>().text = FramesPerSec.ToString() + " fps"; 
				transform.GetComponent<UILabel>().color = Color.green;
					// Below 10 turns red, 10 to 29 yellow, and the rest stays green.
					if (FramesPerSec < 10)
					{
						transform.GetComponent<UILabel>().color = Color.red;
					}
				
					if (FramesPerSec < 30 && FramesPerSec >= 10)
					{
						transform.GetComponent<UILabel>().color = Color.yellow;
					}
			}
		}
	}
