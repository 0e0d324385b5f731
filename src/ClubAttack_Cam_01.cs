/*
 * Drives a cutscene camera. Start switches the listed objects on or off and makes the fader fully
 * opaque. Each frame the fader then eases toward clear until AngryFace turns it back toward
 * opaque.
 */
using UnityEngine;
using UnityEngine.UI;
public class ClubAttack_Cam_01 : MonoBehaviour {

	public CanvasGroup fader;
	bool canFade=false;
	public GameObject[] ActiveObj,DeactiveObj;
	public AudioClip JumpUp,BoneBreak;
	public GameObject NextStep;
	public void _playJumpUp(){
		GetComponent<AudioSource> ().PlayOneShot (JumpUp);
	}

	public void _playBoneBreak(){
		GetComponent<AudioSource> ().PlayOneShot (BoneBreak);
	}

	// Use this for initialization
	void Start () {
		
		for (int i = 0; i < ActiveObj.Length; i++) {
			ActiveObj [i].SetActive (true);
		}
		for (int i = 0; i < DeactiveObj.Length; i++) {
			DeactiveObj [i].SetActive (false);
		}
		fader.alpha = 1.0f;
		canFade = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (canFade) {
			// Lerp by deltaTime closes a share of the remaining gap each frame, about 1.7% at 60
			// fps, so the fade slows as it nears its target.
			fader.alpha = Mathf.Lerp (fader.alpha, 1, Time.deltaTime);

		} else {
			fader.alpha = Mathf.Lerp (fader.alpha, 0, Time.deltaTime);
		
		}
	
	}

	public void AngryFace(){

		canFade = true;
	}

	public void Next(){
		NextStep.SetActive (true);
	}
}
