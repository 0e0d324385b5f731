// Stand-in for the EasyTouch Controls joystick: no stick on screen; the host sets axisY.axisValue.
using UnityEngine;

public class ETCJoystick : MonoBehaviour {
	public bool activated = true;
	public bool enableCamera;
	public ETCAxis axisY = new ETCAxis ();
}

public class ETCAxis {
	public float axisValue;
	public bool enable = true;
}
