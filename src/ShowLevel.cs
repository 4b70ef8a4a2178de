/*
 * Shows the stored level number and hides itself once Common.die is set; it draws beneath the
 * order-4 labels.
 */
using UnityEngine;

public class ShowLevel : MonoBehaviour {
	
	TextMesh text;
	
	// Use this for initialization
	void Awake () {
		text = GetComponent<TextMesh>();
		gameObject.renderer.sortingOrder = 3;
	}
	void Start () {
		int hasLevel = PlayerPrefs.GetInt("hasLevelaa");
		text.text = hasLevel.ToString();
	}
	
	void Update(){
		
		if(Common.die){
			gameObject.SetActive(false);
		}
	}
}
