/*
 * Turns a quick mouse or touch drag across the Swipe layer into one player move. A press records
 * where the ray hit and when. A release within TimeThreshold seconds measures the drag on the same
 * layer and, if it is longer than DragThreshold, moves along the dominant axis. Presses and
 * releases over the GUI layer, as seen through CameraGame, are ignored.
 */
using UnityEngine;

public class InputSwipe : MonoBehaviour {
	
	private float m_fTouchTime;
	public float TimeThreshold = 0.5f;
	public float DragThreshold = 0.1f;
	private bool bClickDown;
	public Camera CameraGame;
	private Vector3 v3ClickDown;
		
	public void Start(){
		bClickDown = false;
		// Falls back to the camera on the object named "Camera - Game" when none is assigned.
		if(!CameraGame)
			CameraGame = GameObject.Find("Camera - Game").GetComponent<Camera>();
		
	}
	
	private void Update(){
        RaycastHit hitOver;
		bool hitByOver = Physics.Raycast(CameraGame.ScreenPointToRay(Input.mousePosition), out hitOver, Mathf.Infinity, 1 << LayerMask.NameToLayer("GUI"));
		if(!hitByOver)
		{
			if(Input.GetMouseButtonDown(0)){
				RaycastHit hit;
				if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer ("Swipe"))){
					v3ClickDown = new Vector3(hit.point.x, hit.point.y, hit.point.z);
					this.m_fTouchTime = Time.time;
					bClickDown = true;
				}
			}
			
			if(Input.GetMouseButtonUp(0)  && bClickDown && (Time.time-m_fTouchTime) < TimeThreshold){
				
				RaycastHit hit;
				if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer ("Swipe"))){
					Vector3 v3ClickUp = new Vector3(hit.point.x, hit.point.y, hit.point.z);
					Vector3 Deslocamento = v3ClickUp-v3ClickDown;
					
					
					if(Deslocamento.magnitude > DragThreshold){
						float Xd;
						float Zd;
						float C;
						
						Xd = Mathf.Abs(Deslocamento.x);
						Zd = Mathf.Abs(Deslocamento.z);
						
						// C is the ratio of x travel to z travel, and zero z travel counts as
						// horizontal. A ratio strictly between 0.5 and 2 is diagonal and gives no
						// move. For example, a drag of (0.3, 0, 0.1) gives C = 3, so right; a drag
						// of (0.1, 0, 0.3) gives C ≈ 0.33, so up.
						if(Zd != 0){
							C = Xd/Zd;
						}else{
							C=2;
						}
						
						if(C >= 2){
							if(Deslocamento.x > 0){
								if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
								this.GetComponent<PlayerController>().MoveRight();
							}else{
								if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
								this.GetComponent<PlayerController>().MoveLeft();
							}
						}else if(C <= 0.5f){
							if(Deslocamento.z > 0){
								if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
								this.GetComponent<PlayerController>().MoveUp();
							}else{
								if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false)
								this.GetComponent<PlayerController>().MoveDown();
							}
						}
					
					
					}
					
				}
				// Cleared after any timely release, whether or not the release hit the Swipe
				// layer, so each press gives at most one move.
				bClickDown = false;
			}
		}
	}
}
