using UnityEngine;
using HedgehogTeam.EasyTouch;

public class MutliFingersScreenTouch : MonoBehaviour {

	// Link the prefabs from the inspector
	public GameObject touchGameObject;

	void OnEnable(){
		EasyTouch.On_TouchStart +=new EasyTouch.TouchStartHandler(On_TouchStart);
	}
	
	void OnDisable(){
		EasyTouch.On_TouchStart -=new EasyTouch.TouchStartHandler(On_TouchStart);
	}
	
	/// <summary>
	/// Spawns touchGameObject only where the touch hits nothing pickable, at depth 5; the prefab
	/// needs a FingerTouch component.
	/// </summary>
	void On_TouchStart (Gesture gesture){
		if (gesture.pickedObject==null){ 
			Vector3 position = gesture.GetTouchToWorldPoint(5);
			GameObject stick = Instantiate(touchGameObject,position,Quaternion.identity);
			stick.GetComponent<FingerTouch>().InitTouch(gesture.fingerIndex); // init the stick with the finger index
		}		
	}
}
