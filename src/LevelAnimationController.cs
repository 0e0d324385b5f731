/*
 * Plays a per-level intro. setAnim shows only that level's set, places the player and camera at
 * its points, fires the player trigger and starts PlayTimer. PlayTimer disables the main camera
 * and its listener, lets the overlay catch clicks, and waits the clip length while Update fills
 * animBar. It then unpauses the game, restores the camera and listener and activates the level's
 * end point.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// One entry per level: the scene set to show and the points where the player and camera stand for
/// its intro.
/// </summary>
[System.Serializable]
public class AnimControls{
	public string	 LevelNo;
	public  GameObject LevelObj;
	public Transform  PlayerPoints;
	public Transform  CameraPoints;
	
}
public class LevelAnimationController : MonoBehaviour {

	// Screen Blocker
	public Image ScreenBlock,animBar;
	public Camera mainPlayerCamera;
	public Animator PlayerAnim;
	public Transform PlayerAnimCamera;
	
	public GameObject AnimSet;
	
	private PlayerInputCtrl playerInputCTRL;
	
	private GamePlayController GPcontroller;
	
	public AnimControls[] AnimSystem;
	public string TriggerAnim ="";
	
	void Start () {
		playerInputCTRL = FindObjectOfType(typeof(PlayerInputCtrl)) as PlayerInputCtrl;
		
		GPcontroller = FindObjectOfType(typeof(GamePlayController)) as GamePlayController;
		
		AnimSet.SetActive(false);
		
	}
	
	public void setCameraMain(Camera cam){
		
		mainPlayerCamera = cam;
		
		
	}
	
	public void setAnim(Transform PlayerT,Transform CameraT,int  LevelNum){
	
		for(int k = 0; k < AnimSystem.Length ; k++){
			
			AnimSystem[k].LevelNo = "Anim_Level_"+LevelNum.ToString();
			
			// LevelNum is 1-based, so level 1 uses AnimSystem[0]; a number outside 1 to Length
			// hides every set and starts no timer.
			if(k == LevelNum-1){
				
				AnimSystem[k].LevelObj.SetActive(true);
				
				PlayerT.position = AnimSystem[k].PlayerPoints.position;
				
				PlayerT.rotation = AnimSystem[k].PlayerPoints.rotation; 
				
				CameraT.position = AnimSystem[k].CameraPoints.position;
				
				CameraT.rotation = AnimSystem[k].CameraPoints.rotation;
				PlayerAnim.SetTrigger(TriggerAnim);
				
				StartCoroutine(PlayTimer());
				
			}
			else{
			
				AnimSystem[k].LevelObj.SetActive(false);
			}
		
		}
	}
	
	
	private float timeOfAnim = 0;
	
	 IEnumerator PlayTimer(){
		mainPlayerCamera.enabled = false;
	
		mainPlayerCamera.gameObject.GetComponent<AudioListener>().enabled = false;

		// With raycastTarget on, the overlay image catches UI pointer events for the length of the
		// intro.
		ScreenBlock.raycastTarget = true;
		// The trigger set in setAnim is applied at the next Animator update, so the clip's length
		// is read a frame later, not from the state that played before it.
		yield return null;
		timeOfAnim =  PlayerAnim.GetCurrentAnimatorStateInfo(0).length;
		timer = 0;
		isAnimating = true;
		yield return new WaitForSeconds(timeOfAnim); 
		isAnimating = false;
		AnimSet.SetActive(false);
		
		// Needs a GamePlayController found in Start, and a LevelProperties in the scene for the
		// last step.
		GPcontroller.setPauseStatus(false);
		
		
		ScreenBlock.raycastTarget = false;
		mainPlayerCamera.enabled = true;
		
		mainPlayerCamera.gameObject.GetComponent<AudioListener>().enabled = true;

		FindObjectOfType<LevelProperties>().setActiveEndPoint(true);
	}
	
	
	private float timer = 0;
	private bool isAnimating=false;
	void Update(){
		if(isAnimating){
			timer +=  Time.deltaTime;
			// With timeOfAnim 4 and timer 1 the bar is a quarter full; PlayTimer resets timer, so
			// each intro starts from zero.
			animBar.fillAmount = timer/timeOfAnim;
		}
	
	}
}
