/*
 * Hides every menu relic, then shows each relic whose "Relic n" preference is 1, where n is its
 * list index plus one.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuRelics : MonoBehaviour {
	public List<GameObject> Relics;
	
	void Start () {
		foreach(GameObject r in Relics)
		{
			r.SetActiveRecursively(false);
		}
		for(int i=0;i<Relics.Count;i++){
			if(PlayerPrefs.GetInt("Relic "+(i+1),0) == 1){
				Relics[i].SetActiveRecursively(true);
				}
			}
	}
}
