/*
 * Scrolls a renderer's main texture horizontally while Common.playGame is set. Road objects speed
 * up once at score 100, and timed boosts are also possible.
 */
using UnityEngine;
using System.Collections;

public class UV_Scrolling : MonoBehaviour {
	
	// Scroll main texture based on time
	public bool isVertical;
	public float scrollSpeed = 0.05f;
	private float defaultSpeed;
	private bool updateSpeed;
	public bool isRoad;
	
	void Start () 
	{
		defaultSpeed=scrollSpeed;
		updateSpeed=true;
	}
	void Update () 
	{
		if(Common.playGame){
			// The offset is absolute time times speed, so any speed change makes the texture jump.
			// At speed 0.05 and 10 s, the offset is -0.5.
			float offset = Time.time * -scrollSpeed;
			if(isVertical)
				renderer.material.mainTextureOffset = new Vector2 (-offset,0);
			else
				renderer.material.mainTextureOffset = new Vector2 (offset,0);
			if(updateSpeed&&Common.score>=100&&isRoad)
			{
				updateSpeed=false;
				scrollSpeed=0.7f;
				defaultSpeed=0.7f;
			}
		}	
	}
	/// <summary>
	/// Each call restores defaultSpeed after its own three seconds, even if a later boost is still
	/// running.
	/// </summary>
	public void IncreaseSpeed(float speed){
		scrollSpeed=speed;
		StartCoroutine(DefaultSpeed());
	}
	IEnumerator DefaultSpeed(){
		yield return new WaitForSeconds(3);
		scrollSpeed=defaultSpeed;
	}
}
