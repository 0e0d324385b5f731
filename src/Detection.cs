/*
 * Reacts to the trigger volumes the player walks into. CarPicker zones switch the car-pickup state
 * of the PlayerInputCtrl found on enable on entry and off on exit. EndPoint completes the game,
 * and each Open* tag forwards its own name to LevelProperties.AnimControl. These triggers are then
 * deactivated, so each fires once. For doors, the side the player enters from is stored in dir, so
 * the exit closes the door the same way it opened.
 */
using UnityEngine;

public class Detection : MonoBehaviour {

	public PlayerInputCtrl inputCTRL;
	public AudioClip PickUpSound;
	private Vector3 dir=Vector3.zero;


	void OnEnable() {

		inputCTRL=FindObjectOfType<PlayerInputCtrl>();

	}

	void OnTriggerEnter (Collider Coll){
		if(Coll.gameObject.tag=="CarPicker"){
		
				inputCTRL.CarPicker(true);
			
		}else if(Coll.gameObject.tag=="EndPoint"){
			GamePlayController CtrlLvl=FindObjectOfType<GamePlayController>();
			CtrlLvl.GameCompleted("GameUp");
			Coll.gameObject.SetActive(false);
			
		}else if(Coll.gameObject.tag=="OpenDoor"){
			LevelProperties _LevelProperty = FindObjectOfType<LevelProperties>();
			_LevelProperty.AnimControl("OpenDoor");
			Coll.gameObject.SetActive(false);

		}else if(Coll.gameObject.tag=="OpenFile"){
			LevelProperties _LevelProperty = FindObjectOfType<LevelProperties>();
			_LevelProperty.AnimControl("OpenFile");
			Coll.gameObject.SetActive(false);

		}else if(Coll.gameObject.tag=="OpenLaptop"){
			LevelProperties _LevelProperty = FindObjectOfType<LevelProperties>();
			_LevelProperty.AnimControl("OpenLaptop");
			Coll.gameObject.SetActive(false);

		}else if(Coll.gameObject.tag=="OpenCode"){
			LevelProperties _LevelProperty = FindObjectOfType<LevelProperties>();
			_LevelProperty.AnimControl("OpenCode");
			Coll.gameObject.SetActive(false);

		}else if(Coll.gameObject.GetComponent<DoorSystem>()){
			// Points from this object to the door's centre. With the centre at z = 5 and the
			// player at z = 2, z is positive and the opposite-side opening is used.
			dir=(Coll.gameObject.GetComponent<DoorSystem>().getCenterPointOfDoor().position-transform.position).normalized;
			// The yellow line stays in the Scene view for good, one line per door entry.
			Debug.DrawLine(transform.position,transform.position+dir*3,Color.yellow,Mathf.Infinity);
			if(dir.z>0){
				Coll.gameObject.GetComponent<DoorSystem>().OpenDoorOpposit();
			}else{
				Coll.gameObject.GetComponent<DoorSystem>().OpenDoor();	
			}
		}
	}

	void OnTriggerExit(Collider Coll){
		if(Coll.gameObject.tag=="CarPicker"){
			if(inputCTRL){
				inputCTRL.CarPicker(false);
			}
		}else if(Coll.gameObject.GetComponent<DoorSystem>()){
			// Uses dir from the most recent door entry, so the closing matches the side chosen
			// then.
			if(dir.z>0){
				Coll.gameObject.GetComponent<DoorSystem>().CloseDoorOpposit();
			}else{
				Coll.gameObject.GetComponent<DoorSystem>().CloseDoor();	
			}
		}
	}
}
