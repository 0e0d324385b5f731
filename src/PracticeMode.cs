/*
 * Sets up practice mode. On start it turns off the control room, spawns and connects the fighter
 * at PlayerStartPoint, and sets its speed values. GoBack returns to the main menu and brings the
 * control room back.
 */
using UnityEngine;
using UnityEngine.UI;
public class PracticeMode : MonoBehaviour {

	public PlayerInputCtrl PlayerInputCTRL;
	public Transform PlayerStartPoint;

	public Text ScoreTxt,CashTxt,TimerTxt,TimerBonusTxt;
	public Image StaminaBar,TimerBar;
	public GameObject enemyPrefab;
	public	ControlRoomMain cControlroom;

	// Use this for initialization
	void Start () {

		cControlroom.setActiveControlRoom (false);

		PlayerInputCTRL.StartFighter (PlayerStartPoint);

		PlayerInputCTRL.walkSpeed = 80;
		PlayerInputCTRL.walkSpeedCombat =50;
		PlayerInputCTRL.runSpeed = 120;
		PlayerInputCTRL.runSpeedCombat = 150;
	}

	public void GoBack(){

		Time.timeScale = 1.0f;
		if (FindObjectOfType<GameController>()) {
			FindObjectOfType<GameController> ().OpenMenu (string.Empty);
			FindObjectOfType<GameController> ().OpenMenu("MainMenu");
		}
		// Time.timeScale is reset first because Invoke runs on scaled time; a paused game would
		// otherwise never reach backingUp.
		Invoke ("backingUp",0.3f);

	}

	void backingUp(){
		cControlroom.setActiveControlRoom (true);
		gameObject.SetActive (false);
		CancelInvoke ("backingUp");
	}
}
