/*
 * Runs one level. It fetches the map entry for the saved level, pools that many ball objects under
 * itself and lines them up in a column. After a half-second delay, and while Common.playGame is
 * set, each mouse press fires the front ball and moves the rest forward. When Common.countBallWin
 * reaches zero, it saves the next level and loads the End scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TaoBong : MonoBehaviour {
		
	private int soBong;
	public GameObject bong;
	private CalnorenBase calnorenBase;
	private List<GameObject> listBong;
	private List<Vector3> listToaDoBong;
	private Bounds boundBong;
	private int lanban=0;
	private List<ControlBong> listClassControlBong;
	public ObjectMap objectMap;
	private int level;
	private bool checkWinner;
	private bool canBanBong;
	
	void Awake(){
		calnorenBase=new CalnorenBase();
		listBong=new List<GameObject>();
		listToaDoBong=new List<Vector3>();
		listClassControlBong=new List<ControlBong>();
	}
	// Use this for initialization
	void Start () {
		// Levels count from 1, so level 1 reads map entry 0. Past 40 the last entry is played.
		level=PlayerPrefs.GetInt("hasLevelaa");
		objectMap=MapScript.GetObjectMap(Mathf.Min(level,40)-1);
		soBong=objectMap.bong;
		CreateData();
		LoadToaDoBong();
		LoadBongVaoViTri();
		checkWinner=true;
		canBanBong=false;
		StartCoroutine("CanPlayGame");
	}
	IEnumerator CanPlayGame(){
		yield return new WaitForSeconds(0.5f);
		canBanBong=true;
	}
	void CreateData(){
		calnorenBase.AddDataList(soBong, listBong, bong, this.gameObject);
		for(int i=0;i<soBong;i++){
			listClassControlBong.Add(listBong[i].GetComponent<ControlBong>());
		}
	}
	
	void LoadToaDoBong(){
		// At least one ball is needed, because the first ball's renderer bounds set every spacing.
		boundBong=listBong[0].renderer.bounds;
		// For a ball height h, the slots are at y = -5h, -7.5h, -10h and so on. Only the first
		// ball starts with canBan set.
		for(int i=0;i<soBong;i++){
			if(i==0){
				Vector3 toaDo=new Vector3(0,-boundBong.size.y*5,1);
				listToaDoBong.Add(toaDo);
				listClassControlBong[0].canBan=true;
			}else{
				Vector3 toaDo=new Vector3(0,listToaDoBong[i-1].y-boundBong.size.y*2.5f,1);
				listToaDoBong.Add(toaDo);
			}
		}
	}
	void LoadBongVaoViTri(){
		for(int i=0;i<soBong;i++){
			listBong[i].SetActive(true);
			// The count passed down runs from soBong for the front ball to 1 for the last ball.
			listClassControlBong[i].LoadBong(listToaDoBong[i],soBong-i);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)&&Common.playGame&&canBanBong&&(listBong.Count>0)){
			// The front ball leaves the list even when canBan is false, so every press uses up one
			// ball.
			listBong[0].collider2D.isTrigger=false;
			if(listClassControlBong[0].canBan==true){
				listClassControlBong[0].BanBong();
			}
			listBong.RemoveAt(0);
			Common.countBall--;
			listClassControlBong.RemoveAt(0);
			// The remaining balls move one slot forward: the ball that was second is sent to slot
			// 0.
			for(int i=0;i<listBong.Count;i++){
				listClassControlBong[i].NapBong(listToaDoBong[i]);
			}
		}
		// checkWinner makes sure the win sequence starts only once.
		if(checkWinner&&Common.countBallWin==0){
			checkWinner=false;
			Common.winner=true;
			StartCoroutine("ShowWinner");
		}
	}
	/// <summary>
	/// The steps are spread over one second in total before the scene changes.
	/// </summary>
	IEnumerator ShowWinner(){
		yield return new WaitForSeconds(0.25f);
		Common.playGame=false;
		yield return new WaitForSeconds(0.25f);
		Common.die=false;
		yield return new WaitForSeconds(0.5f);
		PlayerPrefs.SetInt("hasLevelaa",level+1);
		Application.LoadLevel("End");
	}
}
