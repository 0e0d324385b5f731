/*
 * Drives a control room display with two independent timers, one cycling through LED screens and
 * one through camera viewpoints. Each screen step gives the next screen a random first material
 * and types a random command into its text, one character per coroutine step. Each camera step
 * picks the next viewpoint, and the camera then glides toward it every frame. setActiveControlRoom
 * switches both cameras and pauses all cycling.
 */
using UnityEngine;
using System.Collections;

public class ControlRoomMain : MonoBehaviour {

	public Transform ControlRoomCameraT;
	public Transform[] PointsOfView;
	public LED_SET[] Screens;
	int index;

	float timer;
	int index_Cam;
	float timer_Cam;

	public float duration_Cam;
	bool follow;

	public Camera MainMenuVie;

	// Use this for initialization
	void Start () {
		 index = 0;
	}

	IEnumerator typingMessage (string myMessage, TextMesh myText)
	{
		myText.text = string.Empty;
		foreach(char c in myMessage)
		{
			yield return new WaitForSeconds(0.001f);
			myText.text += c;
		}
	}

	bool canShow = true;

	public void setActiveControlRoom(bool active){
		canShow = active;
		ControlRoomCameraT.gameObject.GetComponent<Camera>().enabled = canShow;
		MainMenuVie.enabled = canShow;
	}


	void Update () 
	{



		if (canShow == false)
			return;

		// Dividing by the current screen's duration makes the timer pass 1 after that many
		// seconds, e.g. 3 seconds for the default.
		timer += Time.deltaTime / Screens[index].duration;

		timer_Cam += Time.deltaTime /duration_Cam;

		if (timer > 1)
		{
			// Subtracting 1 instead of zeroing keeps the overshoot, so the cycle doesn't drift.
			timer --;
			index ++;




			if(index >= Screens.Length)
			{
				index = 0;
			}

			Material[] mats = Screens[index].MeshR.sharedMaterials;
			mats[0] = Screens[index].RandomMats[Random.Range(0,Screens[index].RandomMats.Length)];
			Screens[index].MeshR.sharedMaterials = mats;

			string myCommand = Screens[index].Comands[Random.Range(0,Screens[index].Comands.Length)];
			StartCoroutine(typingMessage(myCommand, Screens[index].TextM));


			

		}

		if (timer_Cam > 1)
		{
			timer_Cam --;
			index_Cam ++;
			
			if(index_Cam >= PointsOfView.Length)
			{
				index_Cam = 0;
			}
			follow = true;
		}


		if (follow == true)
		{
			// The camera moves at one unit per second.
			ControlRoomCameraT.position = Vector3.MoveTowards(ControlRoomCameraT.position,PointsOfView[index_Cam].position,Time.deltaTime);
		}





	}
}

[System.Serializable]
public class LED_SET{

	public MeshRenderer MeshR;
	public Material[] RandomMats;
	public TextMesh TextM;
	public string[] Comands;
	public float duration = 3;



}
