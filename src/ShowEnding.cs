using UnityEngine;

public class ShowEnding : MonoBehaviour {
	
	public void OnClick()
	{
		//Change State to the end
		Controller24h.Instance.EndGame();
		// The ending flag is set after EndGame is called.
		Level.Instance.Ending = true;
	}
}
