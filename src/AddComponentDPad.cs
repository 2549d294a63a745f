/*
 * Points this object's UIButtonMessage at the scene object named Player on start.
 */
using UnityEngine;

public class AddComponentDPad : MonoBehaviour {
	void Start () {
		this.GetComponent<UIButtonMessage>().target = GameObject.Find("Player");
	}
}
