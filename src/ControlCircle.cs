/*
 * Loads the current level's map entry and pushes its values into the circle and the shared ball
 * counts before the circle's Start caches its speeds.
 */
using UnityEngine;

public class ControlCircle : MonoBehaviour {
	
	public GameObject circle;
	Circle classCircle;
	public ObjectMap objectMap;
	
	// Use this for initialization
	void Awake () {
		if(!PlayerPrefs.HasKey("hasLevelaa")){
			PlayerPrefs.SetInt("hasLevelaa", 1);
		}
		classCircle = circle.GetComponent<Circle>();
		
		// Level 1 reads map index 0; any level above 40 reads index 39.
		int key = PlayerPrefs.GetInt("hasLevelaa");
		if(key > 40){
			key = 40;
		}
		objectMap = MapScript.GetObjectMap(key -1);
		classCircle.Speed = objectMap.speed;
		classCircle.Type = objectMap.type;
		classCircle.Id = objectMap.win;
		Common.countBall = objectMap.bong;
		Common.countBallWin = objectMap.win;
	}
	
	void Start(){
		if(Common.sound){
			audio.Play();
		}else{
			audio.Pause();
		}
	}
}
