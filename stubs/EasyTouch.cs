// Stand-in for the EasyTouch plug-in: a tap raises On_TouchStart with the object under it, and a
// joystick keeps the axis it is given.
using UnityEngine;

public class Gesture {
	public GameObject pickObject;
}

public class EasyTouch : MonoBehaviour {
	public delegate void TouchStartHandler(Gesture gesture);
	public static event TouchStartHandler On_TouchStart;

	void Update() {
		if(Input.GetMouseButtonDown(0) && On_TouchStart != null) {
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			On_TouchStart(new Gesture { pickObject = hit.collider == null ? null : hit.collider.gameObject });
		}
	}
}

public class EasyJoystick : MonoBehaviour {
	public bool visible = true;
	public Vector2 JoystickAxis;

	public void On_Manual(Vector2 movement) {
		JoystickAxis = movement;
	}
}
