/*
 * Runs a closing fight cutscene. It plays one-shot clips, fires attacker and enemy animator
 * triggers, and fades the screen in. When Next is called it fades the screen out and, three
 * seconds later, hands control back to the main camera and control room and spawns a loader for
 * the gymnasium level.
 */
using UnityEngine;
using UnityEngine.UI;
public class LastAction_Cam_01 : MonoBehaviour {

	public CanvasGroup fader;
	bool canFade=false;
	public GameObject[] ActiveObj,DeactiveObj;
	public AudioClip Suspense,FacePunch,HitPain,SlowMo;
	public Camera MainCameraUI;
	public AudioSource MainAudioSource;
	public Animator AgentAnim,EnmyAnim;

	public GameObject _parentObj,_ControllRoom,LoadingObj,_ParentOfLoading;

	void EnableMainSystem(){
		MainCameraUI.enabled = true;

		MainCameraUI.gameObject.GetComponent<AudioListener> ().enabled = true;
	}

	public void _facePunch(){
		GetComponent<AudioSource> ().PlayOneShot (FacePunch);
	}
	public void _hitPain(){
		GetComponent<AudioSource> ().PlayOneShot (HitPain);
	}
	public void _slowMotion(){
		GetComponent<AudioSource> ().PlayOneShot (SlowMo);
	}
	// Use this for initialization
	void Start () {
		for (int i = 0; i < DeactiveObj.Length; i++) {
			DeactiveObj [i].SetActive (false);
		}

		fader.alpha = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {

		if (canFade) {
			fader.alpha = Mathf.Lerp (fader.alpha, 1, Time.deltaTime*2);

		} else {
			fader.alpha = Mathf.Lerp (fader.alpha, 0, Time.deltaTime*2);

		}

	}

	public void HitEnemy(){
		AgentAnim.SetTrigger ("Hit");
		// The enemy's KnockBack trigger follows the attacker's Hit trigger 0.2 s later, so the
		// reaction lands after the swing starts.
		Invoke ("HitEnemy_Shot", 0.2f);
	}

	void HitEnemy_Shot(){
		EnmyAnim.SetTrigger ("KnockBack");
	 }

	public void Next(){

		canFade = true;
		// The three-second delay gives the fade-out, closing about 3.3% of the gap per frame at 60
		// fps, time to mostly cover the screen before the scene switches.
		Invoke ("EndMe", 3);
	}
	void EndMe(){
		EnableMainSystem ();
		_parentObj.SetActive (false);
		_ControllRoom.SetActive (true);
		for (int i = 0; i < ActiveObj.Length; i++) {
			ActiveObj [i].SetActive (true);
		}
		GameObject L = Instantiate (LoadingObj);
		L.GetComponent<Loading> ().levelName ("Gameplay_Gymnasium");
		// Passing false keeps the prefab's local position, rotation and scale under the new parent
		// instead of its world placement.
		L.gameObject.transform.SetParent (_ParentOfLoading.transform, false);
	}
}
