/*
 * Stores a type and lane number, and turns the object's 2D collider and renderer back on whenever
 * it is enabled.
 */
using UnityEngine;

public class Construction : MonoBehaviour {
	
	int _type;
	public int Type {
		get { return _type; }
		set { _type = value; }
	}
	
	int _lane;
	public int Lane {
		get { return _lane; }
		set { _lane = value; }
	}
	
	private Transform thisTransform;
	void Awake() {
		thisTransform = transform;
	}

	void OnEnable() {
		collider2D.enabled = true;
		renderer.enabled = true;
	}
}
