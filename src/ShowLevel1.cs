/*
 * Shows the stored level number once at start, with sorting order 3.
 */
using UnityEngine;

public class ShowLevel1 : MonoBehaviour {
	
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
}
