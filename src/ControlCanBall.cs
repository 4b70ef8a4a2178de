/*
 * Shows Common.countBall as "Touch N", rewritten every frame and drawn above order-3 labels.
 */
using UnityEngine;

public class ControlCanBall : MonoBehaviour {

	TextMesh txt;
	// Use this for initialization
	void Awake () {
		
		txt = GetComponent<TextMesh>();
		gameObject.renderer.sortingOrder = 4;
	}
	void Start () {
	}
	
	void Update () {
		txt.text = "Touch "+ Common.countBall.ToString();
	}
}
