using UnityEngine;

public class ScaleScreen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Scale against a 640x1136 reference. A 1280x2272 screen gives 2 on both axes.
		Vector3 scale=new Vector3(Screen.width/640.0f,Screen.height/1136.0f,1);
		transform.localPosition=Vector3.zero;
		transform.localScale=scale;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
