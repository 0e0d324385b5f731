/*
 * Highlights the last tapped object named "Cube" in red and restores the previously selected
 * cube's colour first. The handler is subscribed to EasyTouch taps only while enabled.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class CubeSelect : MonoBehaviour {

	private GameObject cube;
	
	void OnEnable(){
		EasyTouch.On_SimpleTap +=new EasyTouch.SimpleTapHandler(On_SimpleTap);
	}
	
	void OnDisable(){
		EasyTouch.On_SimpleTap -=new EasyTouch.SimpleTapHandler(On_SimpleTap);
	}
	
	// Use this for initialization
	void Start () {
		cube=null;
	}


	void On_SimpleTap (Gesture gesture){
		if (gesture.pickedObject!=null && gesture.pickedObject.name=="Cube"){
			// Tapping the same cube again restores its colour and then makes it red once more, so
			// it stays red.
			ResetColor();
			cube=gesture.pickedObject;
			cube.GetComponent<Renderer>().material.color=Color.red;
		}
	}

	void ResetColor(){
		if (cube!=null){
			cube.GetComponent<Renderer>().material.color=new Color(0.23529412f,0.56078434f,0.7882353f);
		}
	}
}
