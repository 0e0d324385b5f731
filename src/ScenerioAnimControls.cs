/*
 * Holds an Animator and three animator controllers set in the Inspector; no code here uses them.
 */
using UnityEngine;

public class ScenerioAnimControls : MonoBehaviour {

	public Animator PlayerAnim;
	public RuntimeAnimatorController HostageWala;
	public RuntimeAnimatorController FilePickupWala;
	public RuntimeAnimatorController CamerasOffWala;

	// Use this for initialization
	void Start () {
	
	}

}
