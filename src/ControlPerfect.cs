/*
 * Shows Common.countBallWin as "Perfect N", rewritten every frame so each decrement appears at
 * once.
 */
using UnityEngine;

public class ControlPerfect : MonoBehaviour {

	TextMesh txt;
	// Use this for initialization
	void Awake () {
		
		txt = GetComponent<TextMesh>();
		gameObject.renderer.sortingOrder = 4;
	}
	void Start () {
	}
	
	void Update () {
		txt.text = "Perfect "+ Common.countBallWin.ToString();
	}
}
