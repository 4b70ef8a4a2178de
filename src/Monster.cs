using UnityEngine;

//***********************************************************
//					Create enemy example
//	- Bind this to an empty in the scene
//	- Bind a enemy to the "enemy" variable	
//
//***********************************************************

public class Monster : MonoBehaviour {

	public GameObject enemy;
	
	void OnEnable(){
		EasyTouch.On_TouchStart +=new EasyTouch.TouchStartHandler(On_TouchStart);	
	}
	
	void OnDisable(){
		EasyTouch.On_TouchStart -=new EasyTouch.TouchStartHandler(On_TouchStart);
	}
	
	// Catch the touch event start and destroy the ball
	void On_TouchStart(Gesture gesture)
	{
		// Any picked object is destroyed, and each hit spawns one new enemy.
		if(gesture.pickObject!=null)
		{
			Destroy(gesture.pickObject);
			CreateMonster();	
		}
	}
	
	void CreateMonster(){
		
		// The spawn depth is twice the near clip plane, which puts the enemy in front of the
		// camera.
		if(enemy!=null)
		{
			// The enemy will create at top of the screen with a random horizontal position.
			Instantiate(enemy,Camera.main.ScreenToWorldPoint( new Vector3(Random.Range(0,Screen.width), Screen.height, Camera.main.nearClipPlane*2)),Quaternion.identity);		
		}
	}
}
