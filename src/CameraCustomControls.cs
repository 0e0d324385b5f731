/*
 * Orbits the camera around target while the left mouse button is held: drag turns yaw x and pitch
 * y, and the scroll wheel zooms. A linecast from target to camera pulls the camera in front of
 * anything in between. LateUpdate runs after all Update calls, so target has already moved this
 * frame. The camera then eases toward the orbit point instead of snapping to it.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[RequireComponent(typeof(Rigidbody))]

public class CameraCustomControls : MonoBehaviour {
	public Transform target;
	public float x;
	public float y;
	RaycastHit hit;
	public float distance = 10.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	public float distanceMin = 3;
	public float distanceMax = 15;
	public float speedOfPositin = 10;


	/// <summary>
	/// Seeds x and y from the scene orientation so the first drag continues from it instead of
	/// jumping.
	/// </summary>
	void Start() {
	    Vector3 angles = transform.eulerAngles;
	    x = angles.y;
	    y = angles.x;
	
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = false;
	}
	
	void LateUpdate() {
	    if (target) {
			if(Input.GetMouseButton(0)){
				Cursor.visible=false;
			    x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
			    y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f; 
			}else{
				Cursor.visible=true;
			}
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
		    Quaternion rotation = Quaternion.Euler(y, x, 0);
			// Scrolling up shortens the distance: at 14 with a wheel delta of 0.5, it becomes 14 -
			// 2.5 = 11.5, kept within 3 to 15.
			distance = Mathf.Clamp (distance - Input.GetAxis ("Mouse ScrollWheel") * 5, distanceMin, distanceMax);	
			// Line Cast the angle towords the player.
			if (Physics.Linecast (target.position, transform.position,out hit))
				distance =hit.distance;
			else
				distance ++;

			Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
		    Vector3 position = rotation * negDistance + target.position;

			transform.rotation = rotation;

			transform.position = Vector3.MoveTowards(transform.position,position,Time.deltaTime*speedOfPositin);
	    }
	}
	
	/// <summary>
	/// Wraps once by 360 and then clamps, so 370 becomes 10, which stays inside -20 to 80.
	/// </summary>
	static float ClampAngle(float angle, float min, float max) {
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}
}
