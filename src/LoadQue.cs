/*
 * Places the level's catching pieces. Start reads the capped level and takes the piece count from
 * its map entry. It then passes listQue, the prefab and this object to CalnorenBase.AddDataList.
 * Finally biteQue activates, positions and rotates each listed piece.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadQue : MonoBehaviour {
	int countQue;
	public Vector3[] listToaDo;
	
	public GameObject que;
	
	List<GameObject> listQue;
	
	CalnorenBase calnorenBase;
	
	public ObjectMap objectMap;
	
	// Use this for initialization
	void Awake () {
		
		calnorenBase = new CalnorenBase();
		listQue = new List<GameObject>();
	}
	void Start () {
		// Capped at 40 as in ControlCircle, so a level above 40 plays the last map entry.
		int key = PlayerPrefs.GetInt("hasLevelaa");
		objectMap = MapScript.GetObjectMap(Mathf.Min(key,40) -1);
		countQue = objectMap.que;
		calnorenBase.AddDataList(countQue,listQue,que,gameObject);
		biteQue();
		
	}
	
	void biteQue(){
		// Requires listQue and listToaDo to hold at least countQue entries; piece i takes position
		// listToaDo[i].
		for(int i = 0; i < countQue; i++){
			listQue[i].SetActive(true);
			listQue[i].transform.localPosition = listToaDo[i];
			// Each slot gets a fixed angle: for example slot 0 faces 270 degrees and slot 4 faces
			// 135, while slots past 7 keep their current rotation.
			switch(i){
				case 0:
					listQue[i].transform.localEulerAngles = new Vector3(0,0,270);
					break;
				case 1:
					listQue[i].transform.localEulerAngles = new Vector3(0,0,90);
					break;
				case 2:
					listQue[i].transform.localEulerAngles = new Vector3(0,0,180);
					break;
				case 3:
					listQue[i].transform.localEulerAngles = new Vector3(0,0,00);
					break;
				case 4:
					listQue[i].transform.localEulerAngles = new Vector3(0,0,135);
					break;
				case 5:
					listQue[i].transform.localEulerAngles = new Vector3(0,0,45);
					break;
				case 6:
					listQue[i].transform.localEulerAngles = new Vector3(0,0,-45);
					break;
				case 7:
					listQue[i].transform.localEulerAngles = new Vector3(0,0,-135);
					break;
					
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
