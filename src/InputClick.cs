/*
 * Moves the player one step toward a point clicked on the Click layer. Clicks are ignored while
 * help runs or when the click lands on the GUI layer as seen through CameraGame.
 */
using UnityEngine;

public class InputClick : MonoBehaviour {
	public Camera CameraGame;

	void Update()
	{
	    RaycastHit hitOver;

		if(Input.GetMouseButtonDown(0) && GameObject.Find ("GameController").GetComponent<GameController>().isHelping == false && !Physics.Raycast(CameraGame.ScreenPointToRay(Input.mousePosition), out hitOver, Mathf.Infinity, 1 << LayerMask.NameToLayer("GUI")))
		{
			RaycastHit hit;
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer ("Click")))
			{
			    Vector3 ClickPosition = new Vector3(hit.point.x, hit.point.y, hit.point.z);
			    Vector3 Deslocamento = ClickPosition - this.transform.position;
				float Xd;
				float Zd;
				
				Xd = Mathf.Abs(Deslocamento.x);
				Zd = Mathf.Abs(Deslocamento.z);
				
				// The larger axis of the offset from the player picks the move, and a tie goes to
				// x. For example, an offset of (2, 0, -3) gives Zd 3 > Xd 2 with negative z, so
				// the player moves down.
				if(Xd >= Zd){
					if(Deslocamento.x > 0){
						this.GetComponent<PlayerController>().MoveRight();
					}else{
						this.GetComponent<PlayerController>().MoveLeft();
					}
				}else{
					if(Deslocamento.z > 0){
						this.GetComponent<PlayerController>().MoveUp();
					}else{
						this.GetComponent<PlayerController>().MoveDown();
					}
				}
			}
		}
	}
}
