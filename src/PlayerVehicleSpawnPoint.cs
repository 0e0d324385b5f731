/*
 * Exposes this object's world and local position and rotation as a place where ChangePlayerCTRL
 * spawns the fighter.
 */
using UnityEngine;

public class PlayerVehicleSpawnPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public Vector3 getPosition(){
		return transform.position;
	}
	public Vector3 getLocalPosition(){
		return transform.localPosition;
	}

	public Quaternion getRotation(){
		return transform.rotation;
	}

	public Quaternion getLocalRotation(){
		return transform.localRotation;
	}


}
