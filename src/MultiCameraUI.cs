using UnityEngine;

using HedgehogTeam.EasyTouch; // EasyTouch namespace declaration

// This example show how to add dynamically a camera for picking
public class MultiCameraUI : MonoBehaviour {

	// camera declaration ( link in the inspector ) 
	public Camera cam2;
	public Camera cam3;

	/// <summary>
	/// Both toggles route to AddCamera, so cam2 and cam3 must be linked in the inspector.
	/// </summary>
	public void AddCamera2(bool value){
		AddCamera(cam2, value);	
	}

	public void AddCamera3(bool value){
		AddCamera(cam3, value);
	}
	
	public void AddCamera(Camera cam, bool value){
		if (value){
			EasyTouch.AddCamera(cam,false); // controle le parametre Pickable 3D ou 2D
		}
		else{
			EasyTouch.RemoveCamera(cam);
		}
		
	}
	

}
