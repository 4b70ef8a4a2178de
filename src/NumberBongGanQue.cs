using UnityEngine;

/// <summary>
/// Number on a ball that has landed in a socket.
/// </summary>
public class NumberBongGanQue : MonoBehaviour {
	
	TextMesh txt;
	
	Transform thisTransform;
	// Use this for initialization
	void Awake () {
		
		txt = GetComponent<TextMesh>();
		thisTransform = transform;
		gameObject.renderer.sortingOrder = 4;
	}
	void Start () {
		// Turned 270 degrees so the number reads upright inside the socket, which is itself
		// rotated.
		thisTransform.localEulerAngles = new Vector3(0,0,270);
		
	}
	
	public void SetNumber(int num){
		txt.text = num.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
