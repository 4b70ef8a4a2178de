using UnityEngine;

/// <summary>
/// Ball that has landed in a socket. A flying ball that hits it ends the game.
/// </summary>
public class BongGanQue : MonoBehaviour {
	
	public void SetNumber(int num){
		GetComponentInChildren<NumberBongGanQue>().SetNumber(num);
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.CompareTag("ball")){
			GetComponentInParent<Circle>().GameOverBallGanQue();
		}
	}
}
