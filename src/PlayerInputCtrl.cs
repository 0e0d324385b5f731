/*
 * Routes touch input to the player and switches control between an on-foot fighter and a vehicle.
 * Each switch method marks the state Disconnected and hides the UI. When moving to the fighter, it
 * spawns one if needed and starts ConnectingPlayer, which waits for a PlayerCtrl and an
 * ETCJoystick before marking the fighter Connected and wiring up cameras, minimap and weapons.
 * LateUpdate then shows or fades a please-wait overlay, turns the fighter toward the camera view,
 * sets aim zoom and spine pitch, and maps the joystick axis to idle, walk and run. Button methods
 * forward shooting, melee, evading and weapon cycling to MyPlayer.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PlayerInputCtrl : MonoBehaviour
{

	/// <summary>
	/// NONE marks the gap while ConnectingPlayer waits for a fighter. Fighter and Vehicle choose
	/// the branch in ChangePlayerCTRL and whether LateUpdate feeds joystick input.
	/// </summary>
	public enum CTRL {NONE,Fighter,Vehicle};
	public CTRL PlayerType;

	/// <summary>
	/// Disconnected also acts as a busy flag: each switch method returns early on it, and
	/// LateUpdate shows the please-wait overlay while it holds with PleaseWait set.
	/// </summary>
	public enum State{NONE,Connected,Disconnected};
	public State PlayerState=State.NONE;

	public float speed;
	public float moveSpeed;
	public float walkThreshold;
	public float runThreshold;
	public float walkSpeed;
	public float walkSpeedCombat;
	public float runSpeed;
	public float runSpeedCombat;
	/// <summary>
	/// isShoot and isDelay stop walk and run updates in LateUpdate while a shot, punch or kick is
	/// held.
	/// </summary>
	public bool isDelay=false,isShoot=false,isReloading;

	public GameObject MyPlayerObj;
	public MapCanvasController MiniMap;
	public PlayerCtrl MyPlayer;
	public ETCJoystick JoyStick;
	public GameObject bombButton;
	public Camera FighterCamera;
	public PlayerVehicleSpawnPoint SpawnPoint;
	InventorySystem Inventory;
	public GameObject ChangeModeBtn;
	public GameObject CarPickButton;
	public IndicatorTarget IndicatorTargetForPlayer;

	public GameObject AllUI,FighterUI,VehicleUI;
	public CanvasGroup CGPleasewait;
	bool PleaseWait=false;

	bool TakeRotation=false;
	/// <summary>
	/// Holds weapon indices 0, 1 and 2, in inventory order and without duplicates; switchMyWeapon
	/// cycles through them.
	/// </summary>
	public List<int> ActiveWeapons = new List<int>();
	public DragHandeler Dragger;
	private Quaternion myXrot;
	private Quaternion myYrot;

	public Vector3 OffsetInAim;
	bool isJoystickPressed=false;

	public Camera getFighterCamera(){
		return FighterCamera;
	}

	// Use this for initialization
	void Start ()
	{
		MiniMap = FindObjectOfType<MapCanvasController> ();
		if (FindObjectOfType<DragHandeler> ()) {
			Dragger = FindObjectOfType<DragHandeler> ();

		}
		if (FindObjectOfType<InventorySystem> ()) {
			Inventory = FindObjectOfType<InventorySystem> ();
			UpdateWeapons ();
		}
	}

	/// <summary>
	/// Maps inventory category names to weapon indices: bat 0, pistol 1, rifle 2. Other categories
	/// are ignored.
	/// </summary>
	public void UpdateWeapons(){
		if (Inventory && Inventory.ListOfPlayerInventory.Count > 0) {
			ChangeModeBtn.SetActive (true);
			for (int i = 0; i < Inventory.ListOfPlayerInventory.Count; i++) {

				if (Inventory.ListOfPlayerInventory [i].getCatName () == "BaseBall Bat") {
					if(!ActiveWeapons.Contains(0))
					ActiveWeapons.Add (0);
				} else if (Inventory.ListOfPlayerInventory [i].getCatName () == "Handgun Pistol") {
					if(!ActiveWeapons.Contains(1))
					ActiveWeapons.Add (1);
				} else if (Inventory.ListOfPlayerInventory [i].getCatName () == "Assault Rifle") {
					if( !ActiveWeapons.Contains(2))
					ActiveWeapons.Add (2);
				}
 			}
		} else {
			// With no or an empty inventory the mode button stays hidden, so ChangePlayerMode cannot
			// be pressed with no weapon to index.
			ChangeModeBtn.SetActive (false);
		}
	}

	public void CarPicker(bool active){
		CarPickButton.SetActive (active);
	}
	public void ChangePlayerCTRL(){
		// A switch already in progress leaves PlayerState Disconnected, so repeated presses are
		// ignored, and its ConnectingPlayer left running, until the connect finishes.
		if (PlayerState == State.Disconnected) {
			return;
		}
		// Stops any coroutine still running from an earlier switch.
		StopAllCoroutines ();
		ShowUI ("NONE");
		PlayerState = State.Disconnected;
		if (PlayerType == CTRL.Fighter) {

			if(MyPlayer)
				MyPlayer.Detach ();
			if(JoyStick)
				JoyStick.enableCamera =false;

			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
			for (int i = 0; i < enemies.Length; i++) {
				if (enemies [i].GetComponent<Gangster> ()) {
					enemies [i].GetComponent<Gangster> ().ChangeAimTarget ("Vehicle");

				}
			}

			// Control passes to the vehicle.
			ShowUI ("Vehicle");
			PlayerType = CTRL.Vehicle;
			PlayerState = State.Connected;

		} else if (PlayerType == CTRL.Vehicle) {

			// A fighter is spawned only when no PlayerCtrl exists in the scene, so an existing one
			// is reused.
			if (SpawnPoint != null) {

				if (FindObjectOfType<PlayerCtrl> () == null) {
					GameObject fighter = Instantiate (MyPlayerObj, SpawnPoint.getPosition (), SpawnPoint.getRotation ());
					fighter.name = "Fighter Player";
				}

			} else {
				ShowConsoleMessage ("red", "Spawn Point not found");
			}
			StartCoroutine (ConnectingPlayer ());
			if (JoyStick)
				JoyStick.enableCamera =true;


			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
			for (int i = 0; i < enemies.Length; i++) {
				if (enemies [i].GetComponent<Gangster> ()) {
					enemies [i].GetComponent<Gangster> ().ChangeAimTarget ("Player");

				}

				if (enemies [i].GetComponentInParent<EnemyLocator> ()) {
					enemies [i].GetComponentInParent<EnemyLocator> ().changeMainCamera (FighterCamera);
				}

			}
		}
	}

	/// <summary>
	/// Takes the same connect path as the vehicle-to-fighter switch, but spawns at the given
	/// Transform and leaves enemy aim targets as they are.
	/// </summary>
	public void StartFighter(Transform spawnPoint){
		if (PlayerState == State.Disconnected) {
			return;
		}
		StopAllCoroutines ();
		ShowUI ("NONE");
		PlayerState = State.Disconnected;
			if (spawnPoint != null) {
				if (FindObjectOfType<PlayerCtrl> () == null) {
					GameObject fighter = Instantiate (MyPlayerObj, spawnPoint.position, spawnPoint.rotation);
					fighter.name = "Fighter Player";
				}
			} else {
				ShowConsoleMessage ("red", "Spawn Point ARG not found");
			}
			StartCoroutine (ConnectingPlayer ());
			if (JoyStick)
				JoyStick.enableCamera = true;

	}

	/// <summary>
	/// Only disconnects the fighter. PlayerState stays Disconnected, so the switch methods return
	/// early until ConnectingPlayer sets Connected again.
	/// </summary>
	public void StartVehicle(){
		if (PlayerState == State.Disconnected) {
			return;
		}
		StopAllCoroutines ();
		ShowUI ("NONE");
		PlayerState = State.Disconnected;
		if (MyPlayer) {
			MyPlayer.Detach ();
		}
		if (JoyStick)
			JoyStick.enableCamera = false;
	}

	/// <summary>
	/// Polls once per frame, first for a PlayerCtrl and then for an ETCJoystick. While waiting it
	/// holds Disconnected, so LateUpdate keeps the overlay up and joystick input off.
	/// </summary>
	IEnumerator ConnectingPlayer(){
		ShowUI ("Fighter");
		PleaseWait = true;
		while (MyPlayer == null) {
			MyPlayer = FindObjectOfType<PlayerCtrl> ();
			ShowConsoleMessage ("yellow", "Palyer is Connecting...");
			PlayerState = State.Disconnected;
			PlayerType = CTRL.NONE;
			yield return null;
		}
		ShowConsoleMessage ("green", "Player is Connected...");     

		while (JoyStick == null) {
			JoyStick = FindObjectOfType<ETCJoystick> ();
			ShowConsoleMessage ("yellow", "JoyStick is Connecting...");
			PlayerState = State.Disconnected;
			yield return null;
		}
		ShowConsoleMessage ("green", "JoyStick is Connected...");
		PleaseWait = false;
		PlayerState = State.Connected;
		PlayerType = CTRL.Fighter;

		if (FindObjectOfType<LevelAnimationController> ())
			FindObjectOfType<LevelAnimationController> ().setCameraMain (FighterCamera);

		if(MyPlayer.GetComponent<EnemyLocator>())
			MyPlayer.GetComponent<EnemyLocator> ().changeMainCamera (FighterCamera);

		if (MiniMap) {
			MiniMap.setPlayer (MyPlayer.gameObject.transform);
		}
		// Clearing first lets UpdateWeapons, which only adds, rebuild the list from the current
		// inventory.
		ActiveWeapons.Clear ();
		UpdateWeapons ();
		// Starts idle at the joystick's current axis value rather than at zero.
		MyPlayer.StartIdle (JoyStick.axisY.axisValue);
		StopCoroutine (ConnectingPlayer ());
	}
		

	/// <summary>
	/// Any string other than "Fighter" or "Vehicle", such as "NONE", hides AllUI and with it both
	/// panels.
	/// </summary>
	public void ShowUI(string typeOfUI){
		AllUI.SetActive (true);

		if (typeOfUI.Equals ("Fighter")) {
			FighterUI.SetActive (true);
			VehicleUI.SetActive (false);
		} else if (typeOfUI.Equals ("Vehicle")) {
			FighterUI.SetActive (false);
			VehicleUI.SetActive (true);
		} else {
			if (AllUI.activeInHierarchy) {
				AllUI.SetActive (false);
			}
		}
	}

	public void TakePalyerRotaiton(bool b){
		TakeRotation = b;
		if (MyPlayer) {
			MyPlayer.CanCameraMoveToNearOnFire = true;
		}
	}
	public void setRotationsForDrag(Quaternion xRot,Quaternion yRot){
		myXrot = xRot;
		myYrot = yRot;
	}

	public void PressState(bool B){
		isJoystickPressed = B;
		print ("isJoystickPressed : " + isJoystickPressed);
	}
	Quaternion playerRotx;
	float animSpeed = 0;
	void LateUpdate(){
		// While connecting, the overlay snaps to opaque and blocks clicks, and the rest of
		// LateUpdate, joystick handling included, is skipped.
		if (PlayerState == State.Disconnected && PleaseWait) {
			if (CGPleasewait.alpha != 1.0f) {
				CGPleasewait.blocksRaycasts = true;
				CGPleasewait.alpha = 1.0f;
			}
			return;
		}
		// Otherwise the overlay fades at 1 alpha per second. From 1 it drops below 0.1 after a
		// little over 0.9 s, then snaps to 0, stops blocking and shows the objective.
		if (CGPleasewait.alpha != 0) {
			CGPleasewait.alpha = Mathf.MoveTowards (CGPleasewait.alpha, 0f, Time.deltaTime);
			if (CGPleasewait.alpha < 0.1f) {
				CGPleasewait.blocksRaycasts = false;
				CGPleasewait.alpha = 0.0f;
				PleaseWait = false;
				if (FindObjectOfType<GamePlayController> ()) {
					FindObjectOfType<GamePlayController> ().showObjective ();
				}
			}
		}
		if (TakeRotation && MyPlayer != null) {
			// Zeroing y turns the player only around the vertical axis, to face the direction the
			// camera looks.
			Vector3 relativePos = MyPlayer.gameObject.transform.position - FighterCamera.gameObject.transform.position;
			relativePos.y =0;



			// Out of player mode, or with weapon index 0, the view eases to 60 degrees. Otherwise
			// it zooms to 40 and adds OffsetInAim to the facing. At 20 degrees per second the
			// change takes one second.
			if (!MyPlayer.getPlayerMode () || ShootTypeIndex==0) {
				
				if(FighterCamera.fieldOfView!=60)
					FighterCamera.fieldOfView=Mathf.MoveTowards(FighterCamera.fieldOfView,60,Time.deltaTime*20);
				
				playerRotx = Quaternion.LookRotation (relativePos);

			} else {
				if(FighterCamera.fieldOfView!=40)
					FighterCamera.fieldOfView=Mathf.MoveTowards(FighterCamera.fieldOfView,40,Time.deltaTime*20);
								
				playerRotx = Quaternion.LookRotation (relativePos)*Quaternion.Euler (OffsetInAim);
				GameObject UpperSpine=MyPlayer.getUpperBone ();
				if (UpperSpine != null) {
					// Pitches the upper spine by the negated drag rotation and keeps the bone's
					// other two angles.
					UpperSpine.transform.localRotation = Quaternion.Euler (Dragger.getRotY_ () * -1, UpperSpine.transform.localEulerAngles.y, UpperSpine.transform.localEulerAngles.z);
				}
			}

			// Slerp by deltaTime*5 covers about 8% of the remaining turn per frame at 60 fps.
			MyPlayer.gameObject.transform.localRotation = Quaternion.Slerp (MyPlayer.gameObject.transform.localRotation, playerRotx, Time.deltaTime * 5);

		} else if (MyPlayer != null) {

			// Skipped while no fighter is connected (none yet, or it left for the vehicle).
			if (!MyPlayer.getPlayerMode () || ShootTypeIndex==0) {
				
				if(FighterCamera.fieldOfView!=60)
					FighterCamera.fieldOfView=Mathf.MoveTowards(FighterCamera.fieldOfView,60,Time.deltaTime*20);
				
			} else {
				
				if(FighterCamera.fieldOfView!=40)
					FighterCamera.fieldOfView=Mathf.MoveTowards(FighterCamera.fieldOfView,40,Time.deltaTime*20);
			}

			if (MyPlayer.getUpperBone () != null) {
				if (MyPlayer.getPlayerMode () && ShootTypeIndex>0) {
					GameObject UpperSpine = MyPlayer.getUpperBone ();
					UpperSpine.transform.localRotation = Quaternion.Euler (Dragger.getRotY_ () * -1, UpperSpine.transform.localEulerAngles.y, UpperSpine.transform.localEulerAngles.z);
				}
			}
		}

		// The joystick drives movement only for a connected fighter who is alive and not
		// reloading. In any other case it is deactivated below.
		if (JoyStick && PlayerState == State.Connected && PlayerType == CTRL.Fighter && !MyPlayer.getDeathInfo () && !MyPlayer.isReloadGun ()) {

			if(!JoyStick.activated )
				JoyStick.activated=true;
			// With walkThreshold 0.2 and runThreshold 0.8, an axis of 0.5 walks and 0.9 runs, and
			// negative values mirror this backward. animSpeed moves 5 units per second, so going
			// from idle to a full run (0 to 2) takes 0.4 s.
			if (JoyStick.axisY.axisValue > walkThreshold) {
				if (JoyStick.axisY.axisValue < runThreshold) {
					if (!isShoot && !isDelay) {
						animSpeed = Mathf.MoveTowards (animSpeed, 1f, Time.deltaTime * 5);
						MyPlayer.StartWalking (animSpeed);
					}
				} else {
					if (!isShoot && !isDelay) {
						animSpeed = Mathf.MoveTowards (animSpeed, 2f, Time.deltaTime * 5);
						MyPlayer.StartRunning (animSpeed);
					}
				}
			} else if (JoyStick.axisY.axisValue < walkThreshold * -1) {
				if (JoyStick.axisY.axisValue > runThreshold * -1) {
					if (!isShoot && !isDelay) {
						animSpeed = Mathf.MoveTowards (animSpeed, -1f, Time.deltaTime * 5);
						MyPlayer.StartWalking (animSpeed);
					}
				} else {
					if (!isShoot && !isDelay) {
						animSpeed = Mathf.MoveTowards (animSpeed, -2f, Time.deltaTime * 5);
						MyPlayer.StartRunning (animSpeed);
					}
				}
			} else {
				// Only isShoot holds the idle blend; during a punch or kick the speed still eases
				// to 0.
				if (!isShoot) {
					animSpeed = Mathf.MoveTowards (animSpeed, 0f, Time.deltaTime * 5);
					MyPlayer.StartIdle (animSpeed);
				}

			}
		} else {
			if (JoyStick) {
				print("Hello Deactivated Done");
				if (JoyStick.activated)
					JoyStick.activated = false;
			}
				print ("Hello Deactivated");

		}

	}

	public int ShootTypeIndex=0;
	int unlockIndex;
	public void shooting(bool sh){
		MyPlayer.shoot (sh);
		isShoot = sh;
		// Forward and back input is disabled for as long as the action flag is set, and restored
		// when it is cleared; punch and kick do the same.
		JoyStick.axisY.enable=!isShoot;
	}
	public void reloading(){
		
	}
	public void evading(){
		// Evading needs the stick pushed forward past 0.01, with no shot or melee in progress.
		if (!isShoot && !isDelay&&JoyStick.axisY.axisValue>0.01f) {
			MyPlayer.evade ();
		}
	}
	public void punch(bool pu){
		isDelay = pu;
		MyPlayer.punch (pu);
		JoyStick.axisY.enable=!isDelay;

	}
	public void bomb(){
		MyPlayer.bombing ();
	}
	public void kick(bool k){
		isDelay = k;
		MyPlayer.kick (k);
		JoyStick.axisY.enable=!isDelay;
	}
	public GameObject[] Modes;
	public void switchMyWeapon(){
		if (MyPlayer.isReloadGun ()) {
			return;
		}
		// Cycles with wrap-around: with ActiveWeapons [0, 2] and unlockIndex 1, the index becomes
		// 2, wraps to 0 and selects weapon 0.
		unlockIndex++;
		if (unlockIndex >= ActiveWeapons.Count)
			unlockIndex = 0;
				ShootTypeIndex=ActiveWeapons[unlockIndex];
			MyPlayer.SwitchMyWeapon (ShootTypeIndex);
	}

	public void ChangePlayerMode(){

		if (MyPlayer.isReloadGun ())
			return;
		// Uses the weapon at the current cycle position. After the call, Modes[0] or Modes[1] is
		// shown depending on the player's new mode.
		ShootTypeIndex=ActiveWeapons[unlockIndex];

		MyPlayer.ChangePlayerMode (ShootTypeIndex);

		if (MyPlayer.getPlayerMode ()) {
			Modes [0].SetActive (false);
			Modes [1].SetActive (true);
		} else {
			Modes [0].SetActive (true);
			Modes [1].SetActive (false);
		}

	}

	public static void ShowConsoleMessage(string color,string message){
		// Wraps the text in rich-text color tags, which the Unity console renders, after a fixed
		// prefix.
		Debug.Log ("<color='" + color + "'>" + "AldeVia: " + message + "</color>");
	}
}
