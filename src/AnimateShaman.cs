using UnityEngine;

/// <summary>
/// On the "shaman" model: brings its animation back to idle.
/// </summary>
public class AnimateShaman : MonoBehaviour {
	public void UseIdle1()
	{
		animation.CrossFade("idle1");
	}
}
