using UnityEngine;

/// <summary>
/// Number label on a shot ball.
/// </summary>
public class Number : MonoBehaviour {
	TextMesh txt;
	// Use this for initialization
	void Awake () {
		
		txt = GetComponent<TextMesh>();
		// Order 4 keeps the number above the ball sprite.
		gameObject.renderer.sortingOrder = 4;
	}
	void Start () {
	}
	
	public void SetNumber(int num){
		txt.text = num.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
