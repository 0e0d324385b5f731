using UnityEngine;

public class CasinoEnemy : MonoBehaviour {
	
	Animator Anim;
	public bool isRandomize;
	public float EnemyID;
	
	// Use this for initialization
	void Start () {
		
		Anim = GetComponent<Animator>();
		if(isRandomize == true)
		{
			// The integer overload excludes the maximum, so IDs are 0 to 6.
			EnemyID = Random.Range(0,7);
		}
		Anim.SetFloat("EnemyID",EnemyID);
		Anim.SetBool("Enemy",true);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
