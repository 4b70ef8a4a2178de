/*
 * Drives the rotating circle of a play round and ends the round when a ball strikes it.
 * ControlCircle sets Speed, Type and Id in its Awake; Start then scales the circle to the screen
 * height, caches speed variants and spawns the level label. While Common.playGame is true, Update
 * picks a rotation rule from Type each frame. Types 2, 3, 5, 6 and 7 switch between two speeds on
 * a repeating timer, and a game over runs Zoom, which zooms the camera, sets Common.die and loads
 * the End scene.
 */
using UnityEngine;
using System.Collections;
[RequireComponent(typeof(Collider2D))]

public class Circle : MonoBehaviour {
	private Transform thisTransfrom;
	private int radius;
	[SerializeField]
	private float speed;
	
	[SerializeField]
	private int type;
	
	[SerializeField]
	private int id;
	/// <summary>
	/// Timer-toggled flag: true selects a type's first speed, false selects speedNewTwo.
	/// </summary>
	private bool canChangeType;
	/// <summary>
	/// Stays true until the first frame of a timed type, so InvokeRepeating is scheduled only once
	/// per circle.
	/// </summary>
	private bool canInvokeTypeTwo;
	private Bounds bounds;
	
	private float speedOld;
	private float speedOldTwo;
	private float speedOldThree;
	
	private float speedNew;
	private float speedNewTwo;
	private float speedNewThree;
	
	public Camera camera;
	private tk2dCamera tk2d;
	
	public GameObject numberShowLevel;
	
	public float Speed{
		get{return speed;}
		set{speed = value;}
	}
	public int Type{
		get{return type;}
		set{type = value;}
	}
	public int Id
	{
		get{return id;}
		set{id = value;}
	}
	
	void Awake(){
		thisTransfrom = transform;
		tk2d = camera.GetComponent<tk2dCamera>();
		// Resets the shared round flags; End reads Common.die to choose between its two sprites.
		Common.playGame = true;
		Common.die = false;
		
	}
	// Use this for initialization
	void Start () {
		canChangeType = true;
		canInvokeTypeTwo = true;
		// Example: a 568-pixel-high screen gives 0.5, half the size used at 1136.
		float scale = Screen.height/1136f;
		transform.localScale = new Vector3(scale,scale,1);
		bounds = renderer.bounds;
		transform.localPosition = new Vector3(0,bounds.size.y,1);
		
		// Cached once from the speed set before Start, because the type methods overwrite Speed
		// every frame. With Speed 100 the three values are 100, 150 and 200.
		speedOld = Speed;
		speedOldTwo = Speed * 1.5f;
		speedOldThree = Speed * 2f;
		
		speedNew = Speed;
		speedNewTwo = Speed*1.5f;
		speedNewThree = Speed * 2f;
		
		GameObject num = Instantiate(numberShowLevel) as GameObject;
		num.transform.parent = thisTransfrom.parent;
		num.transform.localScale = new Vector3(0.1f,0.1f,0f);
		num.transform.localPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	
	
	void Update () {
		if(Common.playGame){
			switch(type)
		{
			case 1:
				TypeOne();
				break;
			case 2:
				TypeTwo();
				break;
			case 3:
				TypeThree();
				break;
			case 4:
				TypeFour();
				break;
			
			case 5:
				TypeFive();
				break;
			
			case 6:
				TypeSix();
				break;
			
			case 7:
				TypeSeven();
				break;
						
		}
	
		}else if(!Common.playGame){
			// Stops the ChangeSpeedTwo timer, so the speed stops alternating once the round ends.
			CancelInvoke();
		}
		
		
	}
	
	
	void TypeOne(){
		transform.Rotate(0, 0, Speed *Time.deltaTime);
	}
	
	void TypeFour(){
		transform.Rotate(0, 0, -Speed *Time.deltaTime);
	}
	
	void TypeTwo(){
		if(canChangeType){
				// With a starting speed of 100 the circle turns at 100 degrees per second,
				// switches to 150 at each 2-second toggle, then back again.
				Speed = speedOld;
			}else{
				Speed = speedNewTwo;
			}
		transform.Rotate(0, 0, Speed *Time.deltaTime);		
			if(canInvokeTypeTwo){
				canInvokeTypeTwo = false;
				InvokeRepeating("ChangeSpeedTwo",2f,2f);
			}
	}
	void ChangeSpeedTwo(){	
		canChangeType = !canChangeType;

	}
	
	void TypeThree(){
		
		if(canChangeType){
				Speed = -speedOld;
			}else{
				Speed = speedNewTwo;
			}
		transform.Rotate(0, 0, Speed *Time.deltaTime);		
			if(canInvokeTypeTwo){
				canInvokeTypeTwo = false;
				InvokeRepeating("ChangeSpeedTwo",2f,2f);
			}
	}
	void TypeFive(){
		
		if(canChangeType){
				Speed = speedOldTwo;
			}else{
				Speed = speedNewTwo;
			}
		transform.Rotate(0, 0, Speed *Time.deltaTime);		
			if(canInvokeTypeTwo){
				canInvokeTypeTwo = false;
				InvokeRepeating("ChangeSpeedTwo",1f,1f);
			}
	}
	
	
	void TypeSix(){
		if(canChangeType){
				Speed = -speedOldThree;
			}else{
				Speed = speedNewTwo;
			}
		transform.Rotate(0, 0, Speed *Time.deltaTime);		
			if(canInvokeTypeTwo){
				canInvokeTypeTwo = false;
				InvokeRepeating("ChangeSpeedTwo",1f,1f);
			}
	}
	
	void TypeSeven(){
		if(canChangeType){
				Speed = -speedOldThree;
			}else{
				Speed = speedNewTwo;
			}
		transform.Rotate(0, 0, Speed *Time.deltaTime);		
			if(canInvokeTypeTwo){
				canInvokeTypeTwo = false;
				InvokeRepeating("ChangeSpeedTwo",1f,1f);
			}
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.CompareTag("ball")){
			GameOver(coll.gameObject);
		}
	}
	
	public void GameOver(GameObject obj){
		// A ball whose ControlBong.chamQue is set does not end the round here.
		if(!obj.GetComponent<ControlBong>().chamQue){
			Common.playGame = false;
			StartCoroutine("Zoom");
		}
		
	}
	
	public void GameOverBallGanQue(){
		Common.playGame = false;
		StartCoroutine("Zoom");
	}
	
	IEnumerator Zoom(){
		yield return new WaitForSeconds(0.5f);
		tk2d.ZoomFactor = 2;
		Common.die = true;
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("End");
		
	}
	
}
