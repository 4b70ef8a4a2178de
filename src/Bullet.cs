using UnityEngine;

public class Bullet : MonoBehaviour {
	
	private float startTime;
	
	// Use this for initialization
	void Start () {
		startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Lives two seconds of real time, regardless of Time.timeScale, and moves 0.8 units per
		// second along local z.
		if(Time.realtimeSinceStartup - startTime < 2.0f)
		{
			transform.Translate(Vector3.forward * 0.8f * Time.deltaTime);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
