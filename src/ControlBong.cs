using UnityEngine;

/// <summary>
/// Ball in the column. A shot sends it straight up until it hits something.
/// </summary>
public class ControlBong : CalnorenBase {
	
	public int _id;
	public bool canBan;
	// Set when the ball touches a socket, so Circle does not end the game for it.
	public bool chamQue;
	bool dangBay;
	
	public void LoadBong(Vector3 toaDo,int id){
		_id = id;
		transform.localPosition = toaDo;
		GetComponentInChildren<Number>().SetNumber(id);
	}
	
	public void BanBong(){
		StopAllCoroutines();
		dangBay = true;
	}
	
	// Moves up to the given slot and is ready to fire when its turn comes.
	public void NapBong(Vector3 toaDo){
		canBan = true;
		MoveTwoPointLocalPosition(gameObject,toaDo,0.1f);
	}
	
	void Update () {
		if(dangBay){
			MoveVector(gameObject,Vector3.up,10);
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		dangBay = false;
		if(coll.gameObject.GetComponent<ControlQue>() != null){
			chamQue = true;
		}
	}
}
