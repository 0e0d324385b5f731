/*
 * Sets the dancer's Animator once at start, either to a looping dance or to a one-off dance picked
 * by DanceID.
 */
using UnityEngine;

public class Dancers : MonoBehaviour {

	Animator Anim;
	public bool isLoopDance;
	public bool isRandomize;
	public float DanceID;


	// Use this for initialization
	public void Start () {
		Anim = GetComponent<Animator>();
		if(isLoopDance == false)
		{
			Anim.SetBool("LoopDance",false);
			if(isRandomize == true)
			{
				// With integer arguments, the ID falls between 0 and 6.
				DanceID = Random.Range(0,7);
			}
			Anim.SetFloat("DanceID",DanceID);
			Anim.SetBool("Dance",true);
			
		}
		else
		{
			Anim.SetBool("Dance",false);
			Anim.SetBool("LoopDance",true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
