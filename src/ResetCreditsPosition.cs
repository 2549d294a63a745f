/*
 * When the Trigger object enters this collider, moves Contents back to the Position transform.
 */
using UnityEngine;

public class ResetCreditsPosition : MonoBehaviour
{
	void OnTriggerEnter( Collider other )
	{
		
		if(other.gameObject == Trigger)
			{
			Contents.position = Position.position;
			}
	}
	
	public GameObject Trigger;
	public Transform Contents;
	public Transform Position;
}
