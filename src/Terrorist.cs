/*
 * Base enemy: Start fills CurrentHealth from TotalHealth and takes the Animator from this object.
 * The state methods and damage are empty hooks here.
 */
using UnityEngine;
public class Terrorist : MonoBehaviour {
	
	public Animator myAnimator;
	public float TotalHealth=100;
	public float CurrentHealth;
	public string TargetTag;
	public GameObject Target;

	// Use this for initialization
	public virtual void Start () {
		CurrentHealth = TotalHealth;
		myAnimator = GetComponent<Animator> ();
	}

	public virtual void idleState(){
		
	}

	public virtual void walking(){
		
	}
	public virtual void crouching(){
		
	}
	public virtual void running(){
		
	}

	public virtual void action(){
		
	}

	public virtual void death(string AnimName){
		

	}

	public void damage(float dmgValue){
		
	}
	 
}
