/*
 * On Windows standalone builds, hides the assigned joystick and feeds it the Horizontal and
 * Vertical input axes every frame.
 */
using UnityEngine;

public class ManualControl : MonoBehaviour {

	public EasyJoystick Joystick;

	void Update () {
	
		if((Application.platform == RuntimePlatform.WindowsPlayer) && (Joystick != null))
		{
			Joystick.visible = false;
			Joystick.On_Manual(new Vector2(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical")));
		}
	
	}
}
