/*
 * Moves a box one step at a time and keeps a list of its positions so moves can be undone or
 * reset. MoveBox casts rays along the direction and refuses the step if anything tagged Obstacle
 * or Box lies within one unit. SavePosition must be called after each successful move for
 * UndoPosition to step back to it. The first entry, added in Start, is the starting position that
 * RestartGame and StartHelp return to.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxController : MonoBehaviour {
	
	List<Vector3> BoxPositionHistory;
	List<Vector3> auxBoxPositionHistory;
	// Use this for initialization
	public void Start () {
		BoxPositionHistory = new List<Vector3>();
		auxBoxPositionHistory = new List<Vector3>();
		BoxPositionHistory.Add(transform.position);
	}

	public bool MoveBox (Vector3 v3Direction) {
		
		RaycastHit[] ListaRayos = Physics.RaycastAll(transform.position, v3Direction, 1.0f);
		
		bool bool_moveOK = true;
		foreach (RaycastHit Rtemp in ListaRayos)
		{
			if (Rtemp.transform.tag == "Obstacle") {bool_moveOK = false;} //Hay obstáculos en esa direccion
			if (Rtemp.transform.tag == "Box"){ bool_moveOK = false;}
			
		}
	

		if (bool_moveOK) { 
			transform.Translate(v3Direction); 
			AudioController.Play("Slide");
		}
		
		
		return bool_moveOK;
	}

	public void SavePosition()
	{
		BoxPositionHistory.Add(transform.position);
	}
	public void UndoPosition()
	{
		// The starting entry is never removed. Undo moves to the second-to-last entry, then drops
		// the last one; with three entries the box goes to entry 1 and two remain.
		if (BoxPositionHistory.Count > 1)
		{
			transform.position = BoxPositionHistory[BoxPositionHistory.Count-2];
			BoxPositionHistory.RemoveAt(BoxPositionHistory.Count -1);
		}
	}
	
	//Mover el bloque a la posición de inicio.
	public void RestartGame()
	{
		transform.position = BoxPositionHistory[0];
		// Removes entries from the end down to index 1, so only the starting position stays.
		for (int i = BoxPositionHistory.Count - 1; i > 0; i --)
		{
			BoxPositionHistory.RemoveAt(i);
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		RaycastHit[] Rays = Physics.RaycastAll(transform.position, new Vector3(0, -1, 0), 1.0f);
		foreach (RaycastHit Rtemp in Rays)
		{
			if (Rtemp.transform.gameObject.name == "Floor")
			{
				int hijo = 1;
				while (!transform.GetChild(hijo).gameObject.active ) { hijo++; }
				if (!transform.GetChild(hijo).animation.IsPlaying("idle")) {transform.GetChild(hijo).animation.Play("idle");}

				EyeController[] children;
				children = GetComponentsInChildren<EyeController>();
				foreach (EyeController child in children)
				{
					child.DontGlow();
				}
			}
		}
	}

	public void StartHelp()
	{
		auxBoxPositionHistory = BoxPositionHistory;
		transform.position = BoxPositionHistory[0];
	}
	public void EndHelp()
	{
		BoxPositionHistory = new List<Vector3>();
		BoxPositionHistory = auxBoxPositionHistory;
		transform.position = BoxPositionHistory[BoxPositionHistory.Count - 1];
	}
}
