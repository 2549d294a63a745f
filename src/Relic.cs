/*
 * Places a collectible relic in a level and records it when the player touches it. Start hides the
 * relic if its "Relic n" preference is already set. Otherwise it shows only the mesh at index
 * RelicID-1 and spins it. On pickup it saves the preference, reports the total of the five relic
 * preferences to Kongregate, and triggers the achievement and a notification. It then hides itself
 * and passes its id, link and itself to GameInfoController.
 */
using UnityEngine;
using System.Collections.Generic;

public class Relic : MonoBehaviour {

	public int RelicID;
	
	public string RelicName;
	
	public List<GameObject> RelicMeshes;
	
	public string Link;
	
	void Start () {
		if(PlayerPrefs.GetInt("Relic "+ (RelicID),0)==1){
			this.gameObject.SetActiveRecursively(false);
		}else{
			foreach(GameObject obj in RelicMeshes){
				obj.active=false;
			}
			if(PlayerPrefs.GetInt("Relic "+ (RelicID),0)==0){
				// RelicID counts from 1, so relic 1 uses mesh 0.
				RelicMeshes[RelicID-1].active = true;
				iTween.RotateBy(RelicMeshes[RelicID-1], iTween.Hash("y",1,"time",10f,"space", "world","looptype", iTween.LoopType.loop,"easetype", iTween.EaseType.linear));
			}
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag == "Player") {
			
			PlayerPrefs.SetInt("Relic "+(RelicID),1);
			
			if(Kongregate.isKongregate){
				int totalRelics = 0;
				for(int i=0;i<5;i++)
					totalRelics+= PlayerPrefs.GetInt("Relic "+(i+1),0);
				
				Kongregate.SubmitStatistic("relics_found", totalRelics);
			}
		
			Achievement.Instance.TreasureHunter();
			
			Notification.Instance.ShowNotification(Localization.instance.Get("RelicPopupDescription"));

			this.gameObject.SetActiveRecursively(false);
			
			GameObject.Find("GameInfoController").GetComponent<GameInfoController>().RelicID = RelicID;
			
			GameObject.Find("GameInfoController").GetComponent<GameInfoController>().RelicItem = this;
			
			GameObject.Find("GameInfoController").GetComponent<GameInfoController>().NewRelic = true;
			
			GameObject.Find("GameInfoController").GetComponent<GameInfoController>().RelicLink = Link;
		}
	}
	
}
