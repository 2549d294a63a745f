/*
 * RotateCamada starts an endless linear world-space spin of Camada about z, turning Direction full
 * turns every RotationTimer seconds.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	
	public float RotationTimer;
	
	public int Direction;

	public GameObject Camada;
	
	public void RotateCamada(){
		iTween.RotateBy(Camada, iTween.Hash("z",Direction,"time",RotationTimer,"space", "world","looptype", iTween.LoopType.loop,"easetype", iTween.EaseType.linear));
	}
}
