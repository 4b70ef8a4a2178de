/*
 * Catches one ball: on a hit it hides the incoming ball, shows its own child ball labelled with
 * that ball's id, and lowers Common.countBallWin. ShowGameOver ends the round when the win count
 * exceeds the remaining balls.
 */
using UnityEngine;
using System.Collections;

public class ControlQue : MonoBehaviour {
	
	public GameObject ball;
	GameObject _ball;
	CircleCollider2D collision;
	
	bool checkLose;
	public AudioClip sound;
	
	Transform thisTransform;
	Transform transfromBall;
	
	// Use this for initialization
	void Awake () {
		collision = GetComponent<CircleCollider2D>();
		
		_ball = Instantiate(ball) as GameObject;
		_ball.transform.parent = transform;
		_ball.transform.localPosition = Vector3.zero;
		_ball.transform.localScale = Vector3.one;
		transfromBall = _ball.transform;
		thisTransform = transform;
		_ball.SetActive(false);
	}
	void Start () {
		checkLose = true;
	}
	
	// Update is called once per frame
	void Update () {
		transfromBall.localPosition = new Vector3(-2.1f, 0,0);
	}
	
	//Active ball
	
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.CompareTag("ball")){
			if(Common.sound){
				audio.PlayOneShot(sound);
			}
			int id = coll.gameObject.GetComponent<ControlBong>()._id;
			// As a trigger this collider raises no further collision callbacks, so each instance
			// catches one ball.
			collision.isTrigger = true;
			coll.gameObject.SetActive(false);
			_ball.SetActive(true);
			_ball.GetComponent<BongGanQue>().SetNumber(id);
			Common.countBallWin--;
			
			// Example: countBallWin 5 and countBall 3 become 4 and 3, which ends the round;
			// checkLose allows only one coroutine.
			if(Common.countBallWin > Common.countBall && checkLose){
				checkLose = false;
				StartCoroutine("ShowGameOver");
			}
		}
	}
	
	IEnumerator ShowGameOver(){
		yield return new WaitForSeconds(0.25f);
		Common.playGame = false;
		yield return new WaitForSeconds(0.25f);
		// Checked again after the half-second waits, since the counts may change in the meantime.
		if(Common.countBallWin > Common.countBall){
			Common.die = true;
			yield return new WaitForSeconds(0.5f);
			Application.LoadLevel("End");
		}
	}
	
}
