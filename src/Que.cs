/*
 * Scales each catching piece to 0.8 by 1.5 at start. Once Common.winner turns true, it waits half
 * a second, then tweens the piece's X scale to 4 over half a second, only once per piece.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Que : MonoBehaviour {
	
	bool checkScale;
	Transform thisTransform;
	
	
	// Use this for initialization
	void Awake () {
		thisTransform = transform;
		Common.winner = false;
	}
	
	void Start () {
		transform.localScale = new Vector3(0.8f,1.5f,1f);
		checkScale = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Common.winner && checkScale){
			checkScale = false;
			StartCoroutine("KeoDai");
		}
	}
	
	
	IEnumerator KeoDai(){
		yield return new WaitForSeconds(0.5f);
		thisTransform.DOScaleX(4,0.5f).SetEase(Ease.Linear);
		
	}
}
