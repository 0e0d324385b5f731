/*
 * Drives an enemy gangster through a NavMeshAgent and an Animator. setBehaviour picks the weapon
 * and runs StartEnemy, which sets the weapon index, combat mode, bat hitbox and first hit-reaction
 * name. Each frame, Update chooses among several modes: stopping fire while dead or evading,
 * freezing during a hit reaction, a bat chase, a ranged approach that shoots within 10 units, or
 * wandering. The coroutines move, trolling and avoidFight pick reachable NavMesh points and steer
 * the agent there, opening timed windows in which canShoot is true. Public methods such as hitMe,
 * followMe and Damage set Alerted, isNearTo and canShoot, which Update reads; lethal damage runs
 * EnemyDead.
 */
using UnityEngine;
using System.Collections;

public class Gangster : MonoBehaviour {

			// Gangster types
			public enum GangsterType{
				Normal,
				Fighter,
				Shooter
			};
			
			// Gangster type weapons
			public enum WeaponType{
				Normal,
				Bat,
				Pistol,
				Rifle
			};
	
			// Gangster current behaviours
			public enum BehaviourType{
					RunAway,
					StreetFighting,
					StreetShooting
			};
	
	public Animator Anim;
	/// <summary>
	/// Damage passes totalHealth/100 to the health bar, so from the default 100 a hit of 25 leaves
	/// 75 and a bar value of 0.75.
	/// </summary>
	public float totalHealth = 100f;
	
	//Gangster's Gun bounder
	public GunCS Gun;
	public Transform MainBody;
	/// <summary>
	/// Bat takes the melee branch of Update; every other value, Normal included, takes the ranged
	/// branch.
	/// </summary>
	public WeaponType GansgterWeapon;
	
	//Th AI target settings
	public bool CombatMode = false;
	/// <summary>
	/// Set by hitMe, getAlerted and Damage and never cleared in this class; it switches Update from
	/// wandering to chasing CurrTargetObj.
	/// </summary>
	public bool Alerted = false;
	public NavMeshAgent Agent;
	/// <summary>
	/// CurrTargetObj is what Update chases, set from PlayerTarget or PlayerTargetVehicle by
	/// ChangeAimTarget or the finder coroutines; Shooting fires only while PlayerTarget is
	/// non-null, whichever one is chased.
	/// </summary>
	public GameObject PlayerTarget,CurrTargetObj, PlayerTargetVehicle;
	
	//the animation controller	
	private int idleIndex = 0;
	private int walkIndex = 0;
	private int runIndex = 0;
	private int shootIndex = 0;
	/// <summary>
	/// Scales random offsets in move and trolling and is the NavMesh sampling distance; both
	/// coroutines overwrite it (5 in trolling, 8 in move while alerted with a target).
	/// </summary>
	public float walkRadius = 15f;
	public float walkSpeed = 2f;
	public float runSpeed = 3f;
	/// <summary>
	/// Seconds an unalerted gangster waits at a point before move or trolling sends it to the next
	/// one.
	/// </summary>
	public float stayTime = 5f;
	private Vector3 dir = Vector3.zero;
	/// <summary>
	/// Length of the canShoot window opened by move or trolling when an armed, alerted gangster has
	/// activateShoot set.
	/// </summary>
	public float shootTime = 5f;
	public float attackTime = 5f;
	/// <summary>
	/// Update tests the Animator's current state against this name while Damage fires it as a
	/// trigger, so each entry of HittingStrings must be both a state name and a trigger name.
	/// </summary>
	public string currHitString = "";
	public string[] HittingStrings = new string[4]{"Hit","Hit_1","Hit_2","Hit_3"};
	
	/// <summary>
	/// Refreshed only while alerted; the ranged branch shoots below 10 and StartRunning evades only
	/// above 3.
	/// </summary>
	public float NextDistance;
	
	//the speed
	private float meleeSpeed = 0;
	
	//Random Faces and Uniforms
	public SkinnedMeshRenderer Skin;
	public Material[] Faces;
	public Material[] Uniforms;
	
	/// <summary>
	/// Set by hitMe and cleared by followMe; while true a bat gangster's agent stays halted.
	/// </summary>
	private bool isNearTo = false;
	/// <summary>
	/// Shared by move, trolling and avoidFight, which each replace it and loop until its status is
	/// PathComplete.
	/// </summary>
	private NavMeshPath path;
		
	public string targetName{set;get;}
	
	public Vector3 currTarget;
	
	//shooting gangster
	private bool activateShoot = false;
	private bool isDead = false;
	public bool canStop = false;
	public bool canShoot = false;
	/// <summary>
	/// True while a hit reaction plays, which stops hitBat from starting a swing.
	/// </summary>
	private bool OnHit = false;
	private Vector3 randomDirection_P = Vector3.zero;
	
	
	//For Energy Bar
	private EnemyLocator HealthBar;
	private int hitIndex = 0;
	public AudioClip[] Hits;
	
	
	public GameObject[] DropOuts;
	
	
	
	/// <summary>
	/// An unknown name leaves the weapon unchanged (Normal by default), but setup still runs.
	/// </summary>
	public void setBehaviour(string type){
		
		if(type.Equals("Normal")){
		
			 GansgterWeapon = WeaponType.Normal;
		}
		else if(type.Equals("Bat")){
			
			 GansgterWeapon = WeaponType.Bat;
		}
		else if(type.Equals("Pistol")){
		
			 GansgterWeapon = WeaponType.Pistol;
		}
		else if(type.Equals("Rifle")){
		
			 GansgterWeapon = WeaponType.Rifle;
		}
		
		
		
		
		StartEnemy();
	}
	
	void StartEnemy(){
		
		changeUniform();
		
	
		HealthBar = GetComponentInParent<EnemyLocator>();
		
		Anim.Rebind();
		
		
		// Weapon indices are Normal 10, Bat 0, Pistol 1 and Rifle 2; they become ShootTypeIndex,
		// which picks the idle, walk and run blends and gates firing in Shooting.
		if(GansgterWeapon == WeaponType.Normal){
			
			
			SwitchMyWeapon(10);
			
			
			CombatMode =  false;
		}
		else if(GansgterWeapon == WeaponType.Bat)
		{
			
			SwitchMyWeapon(0);
			
			CombatMode =  true;
			
		}
		else if(GansgterWeapon == WeaponType.Pistol)
		{
			
			SwitchMyWeapon(1);
			
			CombatMode =  true;
		}
		else if(GansgterWeapon == WeaponType.Rifle)
		{
			
			SwitchMyWeapon(2);
			
			
			CombatMode =  true;
		}
		
		 Gun.isGansgter = true;
		 Anim.SetBool("CombatMode",CombatMode);
		
		 // The bat hitbox starts off; BatEventActive turns it on, while Damage and the far-chase
		 // branch of Update force it off.
		 BatCollider.enabled = false;
		
		StartIdle(0);
		targetName = "Player";
		// Chooses a first hit-reaction name so Update has a state to test before any Damage call.
		hitIndex  = Random.Range(0,HittingStrings.Length);
		currHitString = HittingStrings[hitIndex];
		
	}
	
	
	// Pick a random uniform
	void changeUniform(){
		 
		 // Only slot 0 of the shared material array is replaced; faceIndex is picked but not applied.
		 int  uniformIndex = Random.Range(0,Uniforms.Length);
		 int  faceIndex = Random.Range(0,Faces.Length);
		 
		 // Changing slot 0 only affects the renderer once the array is assigned back below.
		 Material[] mats = Skin.sharedMaterials;
         mats[0] = Uniforms[uniformIndex];
		
		
		// set all mats
		Skin.sharedMaterials = mats;
	
	}
	
	 public CapsuleCollider BatCollider;
	
	
	
	    /// <summary>
	    /// Waits 1 to 2 seconds, then looks for the VehiclePlayer tag about once a second until it
	    /// is found, then makes the vehicle the current target.
	    /// </summary>
	    IEnumerator findingPlayerVehicle(){
			yield return new WaitForSeconds(Random.Range(1f,2f));
			while(PlayerTargetVehicle == null){
			PlayerTargetVehicle = GameObject.FindGameObjectWithTag("VehiclePlayer");
			
				yield return null;
				yield return new WaitForSeconds(1f);
			
			}
			
			targetName = "Vehicle";
			CurrTargetObj = PlayerTargetVehicle;
			
			StopCoroutine(findingPlayerVehicle());
		
		}
		
		/// <summary>
		/// Same polling as findingPlayerVehicle, for the ForEnemy tag, ending with the player as
		/// the current target.
		/// </summary>
		IEnumerator findingPlayer(){
			
			yield return new WaitForSeconds(Random.Range(1f,2f));
			
			while(PlayerTarget == null){
				PlayerTarget = GameObject.FindGameObjectWithTag("ForEnemy");
				
				yield return null;
				yield return new WaitForSeconds(1f);
			
			}
			
			targetName = "Player";
			CurrTargetObj = PlayerTarget;
			
			StopCoroutine(findingPlayer());
		}
		
		/// <summary>
		/// Switches at once if the object is already known, otherwise starts the matching finder,
		/// which switches when it finds it; any string besides Player or Vehicle is ignored.
		/// </summary>
		public void ChangeAimTarget (string t){
			
			if(t == "Player"){
				
				if(PlayerTarget == null){
					StopCoroutine(findingPlayer());
					StartCoroutine(findingPlayer());
				
				}
				else{
				
					CurrTargetObj = PlayerTarget;
				}
			}
			else if(t == "Vehicle"){
			
				if(PlayerTargetVehicle == null){
					StopCoroutine(findingPlayerVehicle());
					StartCoroutine(findingPlayerVehicle());
				
				}
				else{
				
					CurrTargetObj = PlayerTargetVehicle;
				}
			}
		
		}
		
		
		 public float NextInnerDistance;
	
	/// <summary>
	/// Checks run in priority order, and each early return skips the rest: dead or evading, then a
	/// running hit reaction, then the target and alert state.
	/// </summary>
	void Update(){
	
		if(isDead||Anim.GetBool("Evading")){
			canShoot = false;
			Shooting(canShoot);
			return;
		}
		
		// Once the hit state is past its start, fire stops and the agent brakes with acceleration
		// 60; the speed check keeps those agent calls to the first such frame.
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName(currHitString)){
			if(Anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0f){
				canShoot = false;
				OnHit = true;
				Shooting(canShoot);
				if(Agent.speed != 0f){
					Agent.speed = 0f;
					Agent.acceleration = 60f;
					Agent.Stop();
				}
				
				return;
			}
		}
		
		// Set OnHit to false if Hit animation is finished
		if(OnHit){
			OnHit = false;
		}
		// the chiefs working logic >:D
		
		if(CurrTargetObj){
			
			if(Alerted){
				
				// meleeSpeed eases toward 1 at 2 per second, so from 0 the run blend needs half a
				// second to reach full speed.
				meleeSpeed = Mathf.MoveTowards(meleeSpeed,1,Time.deltaTime*2);
				NextDistance = Vector3.Distance(transform.position,CurrTargetObj.transform.position	);
				if(GansgterWeapon == WeaponType.Bat){
					
				
				
					// The destination is refreshed only when it differs from the target's
					// position, and not while avoidFight's retreat (isAvoid) is steering.
					if(Agent.destination != CurrTargetObj.transform.position && !isAvoid){
						Agent.SetDestination(CurrTargetObj.transform.position);
					}
					
					
					// the inner distance
					if(isNearTo){
						if(Agent.speed != 0){
							StopCoroutine("move");
							
							
							Agent.speed = 0;
							
							Agent.Stop();
						}
					}
					else{
					
						if(Agent.speed != runSpeed){
							StopCoroutine("move");
							
							Agent.speed = runSpeed;
							
							Agent.Resume();
						}
						
						
					}
						// Without a swing the gangster runs and its body eases back to the
						// parent's rotation; during a swing the body turns toward the target
						// instead, both at rate 20.
						if(!canShoot){
						StartRunning(meleeSpeed);
						
					MainBody.transform.rotation = Quaternion.Slerp(MainBody.transform.rotation,transform.parent.rotation,Time.deltaTime*20);
						}else{
						
								// the character is facing to the Player
							dir = CurrTargetObj.transform.position - MainBody.transform.position;
							// Zeroing y keeps the body upright, turning it only around the
							// vertical axis.
							dir.y = 0;
							Quaternion rotation = Quaternion.LookRotation(dir);
							MainBody.transform.rotation = Quaternion.Slerp(MainBody.transform.rotation,rotation,Time.deltaTime*20f);
						
						}
						
					
					
					Shooting(canShoot);
				}
				else{
					/*
					
						For the targeter gangsters
						Switching to shooting state!!!
					
					*/
						if(NextDistance < 10f){
							
							if(Agent.remainingDistance <= 0.5f){
								
								
								canShoot = true;
								activateShoot = true;
								
								
								// Runs once, on the frame the speed first drops to 0: trolling
								// then picks a nearby point, shoots for shootTime while
								// activateShoot holds, and moves on.
								if(Agent.speed != 0){
									Agent.acceleration = 60f;
									Agent.speed  = 0;
									Agent.Stop();
								StopCoroutine("move");
								
								StopCoroutine("trolling");
								StartCoroutine("trolling");
								
								}
									
								
								
							}else{
							
								
								if(Agent.speed != runSpeed){
									// Acceleration 5 gives a gradual start, against the 60 used
									// elsewhere to brake quickly.
									Agent.acceleration = 5f;
									Agent.speed  = runSpeed;
									Agent.Resume();
								}
								meleeSpeed = Mathf.MoveTowards(meleeSpeed,1,Time.deltaTime*2);
								StartRunning(meleeSpeed);
								
								
								activateShoot = false;
								canShoot = false;
							
							}
							
							Shooting(canShoot);
							
							
							// Aims the gun and turns toward the target only while shooting, at
							// rate 10, half the bat branch's rate.
							if(canShoot){
								if(CurrTargetObj != null){
									Gun.setAimToTarget(CurrTargetObj.transform);
									
									// the character is facing to the Player
									Vector3 dir = CurrTargetObj.transform.position - MainBody.transform.position;
									dir.y = 0;
									Quaternion rotation = Quaternion.LookRotation(dir);
				MainBody.transform.rotation = Quaternion.Slerp(MainBody.transform.rotation,rotation,Time.deltaTime*10f);
									
								}
							
							}else{
								
								MainBody.transform.rotation = Quaternion.Slerp(MainBody.transform.rotation,transform.parent.rotation,Time.deltaTime*10);
							}
							
							
							
							
						}
						else{

							
							
							// Whenever the destination differs from the target, currTarget is
							// cleared, move is restarted and the agent heads straight for the
							// target.
							if(Agent.destination != CurrTargetObj.transform.position){
								currTarget = Vector3.zero;
								StopCoroutine("move");
								StopCoroutine("trolling");
							StartCoroutine("move");
								Agent.SetDestination(CurrTargetObj.transform.position);
							}
							if(Agent.speed != runSpeed){
									Agent.acceleration = 5f;
								Agent.speed  = runSpeed;
								Agent.Resume();
							}	
								MainBody.transform.rotation = Quaternion.Slerp(MainBody.transform.rotation,transform.parent.rotation,Time.deltaTime*10);
							meleeSpeed = Mathf.MoveTowards(meleeSpeed,1,Time.deltaTime*2);
							// A far-off chaser never keeps its bat hitbox live.
							BatCollider.enabled = false;
							StartRunning(meleeSpeed);
							
							
							activateShoot = false;
							canShoot = false;
							
							Shooting(canShoot);
						
						}
							
				}
				
				
					
					
				
			}else{
				/*
				
						For the Not Alerted
				
				*/
				
				// The enemy doesn't noticed the player
				
				
				if(	Agent.remainingDistance > 0.5f){
					
					
					// Easing here is 10 per second, five times the alerted rate, so the walk blend
					// goes from 0 to full in 0.1 seconds.
					meleeSpeed = Mathf.MoveTowards(meleeSpeed,1,Time.deltaTime*10);
					StartWalking(meleeSpeed);
					
					if(Agent.speed != walkSpeed){
						Agent.acceleration = 5f;
						Agent.speed  = walkSpeed;
						Agent.Resume();
					}
					
					
				}
				else{
					
					
					meleeSpeed = Mathf.MoveTowards(meleeSpeed,0,Time.deltaTime*10);
					StartIdle(meleeSpeed);
					
					
					// On arrival, move restarts once to pick the next wander point after stayTime.
					if(Agent.speed != 0){
						Agent.acceleration = 60f;
						Agent.speed  = 0;
						Agent.Stop();
						StopCoroutine("move");
					
						StartCoroutine("move");
						canShoot = false;
					}
					
				}
				
				
				
			}
			
			
		}else{
		
			// The target is Null walk
			if(Agent.remainingDistance > 1f){
					
					meleeSpeed = Mathf.MoveTowards(meleeSpeed,1,Time.deltaTime*10);
					StartWalking(meleeSpeed);
					
					
					
				if(Agent.speed != walkSpeed){
					
					Agent.acceleration = 5f;
					
					Agent.speed  = walkSpeed;
					Agent.Resume();
				}
				
				
			}
			else{
				
				meleeSpeed = Mathf.MoveTowards(meleeSpeed,0,Time.deltaTime*10);
				
				StartIdle(meleeSpeed);
				
				
				if(Agent.speed != 0){
				Agent.acceleration = 60f;
					Agent.speed  = 0;
					Agent.Stop();
					StopCoroutine("move");
					StartCoroutine("move");
					if(canShoot){
						canShoot = false;
					}
				}
				
			}
		
		}
	}
	
	
		// Bat collisions
	public void hitMe(){
		
		// A bat gangster stops wandering, holds its position and starts swinging; any gangster
		// becomes alerted.
		if(GansgterWeapon == WeaponType.Bat){
		StopCoroutine("move");
			isNearTo = true;
			canShoot = true;
		}
		
		
		if(!Alerted){
			Alerted = true;
		}
		
	}
	
	public void hitBat(){
	 
		 // A swing starts only when none is running and no hit reaction is playing.
		 if(GansgterWeapon == WeaponType.Bat){
			 if(!canShoot && !OnHit){
				 canShoot = true;
			 }
		 }
		
	}
	
	/// <summary>
	/// Resumes the chase by clearing the hold and ending the swing.
	/// </summary>
	public void followMe(){
		isNearTo = false;
		canShoot = false;
    }
	
	
	public void getAlerted(){
		
		
		Alerted = true;
		
	}
	
	
	/// <summary>
	/// Tries one random point per frame around the gangster until the last path is complete. An
	/// alerted gangster that is armed and in range then shoots for shootTime, any other alerted one
	/// waits 0.1 seconds, and an unalerted one waits stayTime. Finally it sends the agent there,
	/// and it does not loop: Update restarts it.
	/// </summary>
	IEnumerator trolling(){
		if(!isDead){
			path = new NavMeshPath();
		NavMeshHit hit;
			do{
					Vector3 randomDirection = Random.insideUnitSphere * walkRadius;
					 randomDirection += transform.position;
			
					// After the first offset walkRadius stays 5, which also shrinks move's radius
					// from then on.
					walkRadius=5f;
				
				
					if(NavMesh.SamplePosition(randomDirection, out hit, walkRadius, -1)) {
				
						if(NavMesh.CalculatePath(transform.position,hit.position, -1,path)){
							if(hit.position.z == Mathf.Infinity){
								if(hit.position.z > 0){
								yield return null;
								
								}
							}
						
								
						
					
				}
						
			

			}
						yield return null;
				}
				
				while(path.status != NavMeshPathStatus.PathComplete);
				
				
				// hit holds the last sampled point, the one whose path ended the loop.
				currTarget = hit.position;
				
				 
				 if(currTarget.x != Mathf.Infinity){
					 
				
					if(Alerted){
						
			
						
			
						if(GansgterWeapon != WeaponType.Normal && activateShoot && CurrTargetObj != null){
							canShoot = true;
							
							
							yield return new WaitForSeconds(shootTime);
							
							canShoot = false;
						
						}
						else{
							yield return new WaitForSeconds(0.1f);
						}
						
						
					
						
					}
					else{
					
						yield return new WaitForSeconds(stayTime);
					}
					
						
						Agent.SetDestination(currTarget);
		
				
				
				}
					
		}
		
		StopCoroutine(trolling());
			
	}
	
	
		/// <summary>
		/// Works like trolling, except that an alerted gangster with a target samples within 8 of
		/// the target, so it circles the target instead of wandering around itself.
		/// </summary>
		IEnumerator move(){
			
			
			if(!isDead){
			path = new NavMeshPath();
			NavMeshHit hit;
			do{
					Vector3 randomDirection = Random.insideUnitSphere * walkRadius;
					
					if(Alerted ){
						
							if(CurrTargetObj != null){
								walkRadius=8f;
								randomDirection += CurrTargetObj.transform.position;
						}
						else{
							randomDirection += transform.position;
						}
						
						
						
					}
					else{
						randomDirection += transform.position;
					}
					
					
					
			
			
				if(	NavMesh.SamplePosition(randomDirection, out hit, walkRadius, -1)) {
				
						if(NavMesh.CalculatePath(transform.position,hit.position, -1,path)){
							if(hit.position.x == Mathf.Infinity){
							
								
							
								yield return null;
							}
						}

			

			}
						yield return null;
				}
				
				while(path.status != NavMeshPathStatus.PathComplete);
				
				
				currTarget = hit.position;
				
				 
				 if(currTarget.x != Mathf.Infinity){
					 
				
					if(Alerted){
						
			
						
			
						if(GansgterWeapon != WeaponType.Normal && activateShoot && CurrTargetObj != null){
							canShoot = true;
							
							
							yield return new WaitForSeconds(shootTime);
							
							canShoot = false;
						
						}
						else{
							yield return new WaitForSeconds(0.1f);
						}
						
						
					
						
					}
					else{
					
						yield return new WaitForSeconds(stayTime);
					}
					
						
						Agent.SetDestination(currTarget);
		
				
				
				}
					
		}
		
		StopCoroutine(move());
		
		
			
		}
		
		
		
		// Handling With Health Stats
		 public void Damage(float dmg ){
		 
            if(!isDead){
				totalHealth -= dmg;
				
				
			}
			
			if(!isDead && totalHealth <= 0){
					totalHealth = 0;
					isDead = true;
					EnemyDead();
					
					if(HealthBar ){
					
						HealthBar.DestroyHealthBar();
					}
					
					return;
				}
				
				
				
				hitIndex  = Random.Range(0,HittingStrings.Length);
				currHitString = HittingStrings[hitIndex];
				Anim.SetTrigger(currHitString);
				
				
				// When an AudioSource is present, Hits must hold at least one clip.
				if(GetComponent<AudioSource>()){
				GetComponent<AudioSource>().Stop();	
				GetComponent<AudioSource>().clip =  Hits[Random.Range(0,Hits.Length)];
				GetComponent<AudioSource>().Play();
				}
				
				
				if(GansgterWeapon == WeaponType.Bat){
				StopCoroutine("avoidFight");
				StartCoroutine("avoidFight");
				}
				
					if(!Alerted){
						Alerted = true;
					}
					
					
				BatCollider.enabled = false;
			
			
			// For example, 60 health gives a bar value of 0.6.
			float energy = totalHealth/100;
			
			if(HealthBar ){
			
				HealthBar.updateBarValue(energy);
			}
		}
		
		
		/// <summary>
		/// True during the 3 seconds avoidFight's retreat steers the agent, which stops the bat
		/// branch of Update from re-pathing to the target.
		/// </summary>
		bool isAvoid;
		
		
		/// <summary>
		/// Tries one nearby candidate per frame until a path is complete; then a bat gangster with
		/// a target stops swinging and walks to that point for 3 seconds.
		/// </summary>
		IEnumerator avoidFight(){
			if(!isDead){	
					path = new NavMeshPath();
					
					do{
						
							 // Candidate points are the gangster's position with x and z each
							 // moved by 0 or 1.
							 randomDirection_P = transform.position + new Vector3(Random.Range(0,2),0,Random.Range(0,2));
						
							if(NavMesh.CalculatePath(transform.position,randomDirection_P, -1,path)){
							
									if(randomDirection_P.z == Mathf.Infinity){
									
											yield return null;
									}
							}
							
						yield return null;
						
								
					}
					while(path.status != NavMeshPathStatus.PathComplete);
					
					
					currTarget = randomDirection_P;
					
					if(currTarget.x != Mathf.Infinity){
						 
						
							if(GansgterWeapon == WeaponType.Bat && CurrTargetObj != null){
								canShoot = false;
							
								Agent.SetDestination(currTarget);
								
								isAvoid = true;
								yield return new WaitForSeconds(3f);
									
								isAvoid = false;
							}
					}
						
			}
			
			StopCoroutine(avoidFight());
		}
		
		
		public GameObject[] DropoutsIndicator;
		
		/// <summary>
		/// Index into DropOuts, written by setDropOut.
		/// </summary>
		public int dropIndex = 0;
		// On Dead
		public void EnemyDead(){
			
			StopCoroutine("move");
			
				Agent.acceleration = 60f;
					Agent.speed  = 0;
					Agent.Stop();
			canShoot = false;
			// if active animator
			if(Anim){
				
				Anim.SetTrigger("Death");
				
			}
			
			// dropIndex comes from setDropOut; a name it does not know, such as "None", drops nothing.
			if(dropIndex < DropOuts.Length){
				GameObject T = Instantiate(DropOuts[dropIndex],transform.position,Quaternion.identity);
				print(DropOuts[dropIndex].name);
				
				T.name = DropOuts[dropIndex].name+"_Drop";
			}
			
			GetComponent<BoxCollider>().enabled = false;
			// finish the level
			GamePlayController gpc=  FindObjectOfType(typeof(GamePlayController)) as GamePlayController;
			if(gpc){
				gpc.updateTarget(1);
				gpc.addScore(Random.Range(0,100));
				
				
			}
			
			GameConstants.setDailyChiefs(1);
			GameConstants.setGameChiefs();
			
			// Destroy
			Destroy(gameObject.transform.root.gameObject,2);
		}
		
		/// <summary>
		/// Written by SwitchMyWeapon; fed to the IdleType, WalkType and RunType blends and, when
		/// above 0, lets Shooting call Gun.shoot.
		/// </summary>
		public int ShootTypeIndex = 0;

		


		/// <summary>
		/// In combat mode this resets CombatType to 0 and sets IdleType from the weapon. Otherwise
		/// it sets MeleeType to 0, not to currentSpeed, whenever the two differ, and leaves Melee.
		/// </summary>
		public void StartIdle(float currentSpeed){
			
			if(Anim.GetBool("CombatMode")){
					
				
				if(Anim.GetFloat("CombatType") != 0){
						Anim.SetFloat("CombatType",0);
						Anim.ResetTrigger("Evading");
					}
				
				
					if(Anim.GetFloat("IdleType") != ShootTypeIndex){
						Anim.SetFloat("IdleType",ShootTypeIndex);
						
					}
						
				
			}
			else{
				
				
					 if(Anim.GetFloat("MeleeType") != currentSpeed){
					Anim.SetFloat("MeleeType",0f);
					}
					
				if(Anim.GetBool("Melee")){
					Anim.SetBool("Melee",false);
					Anim.ResetTrigger("Evading");
				}
				
				
			}
			
		
		
		}
		
		/// <summary>
		/// DropOuts must be ordered Cash, Key, Code, Laptop, File to match indices 0 to 4; any
		/// other name gives 100.
		/// </summary>
		public void setDropOut(string dropName){
		
				if(dropName.Equals("Cash")){
				
					dropIndex = 0;
					
				}
				else if(dropName.Equals("Key")){
					
					dropIndex = 1;
				}
				else if(dropName.Equals("Laptop")){
					
					dropIndex = 3;
				}
				else if(dropName.Equals("File")){
					
					dropIndex = 4;
				}
				else if(dropName.Equals("Code")){
					
					dropIndex = 2;
				}
				else{
					dropIndex = 100;
				}
		}
		
		/// <summary>
		/// In combat mode this sets CombatType to 1 and WalkType from the weapon; otherwise
		/// MeleeType follows currentSpeed and Melee is turned on.
		/// </summary>
		public void StartWalking (float currentSpeed){
			if(Anim.GetBool("CombatMode")){
					Anim.SetFloat("CombatType",1);
					
					Anim.SetFloat("WalkType",ShootTypeIndex);
				
			}
			else{
				
				
					Anim.SetFloat("MeleeType",currentSpeed);
				if(!Anim.GetBool("Melee")){
					Anim.SetBool("Melee",true);
				}
				
			}
		
		}
		
		public void StartRunning (float currentSpeed){
			if(Anim.GetBool("CombatMode")){
				
					// Entering the run state rolls 0 to 4, and a 3 or 4 (2 chances in 5) evades;
					// for example, a roll of 3 at distance 5 evades, while a 3 at distance 2 or a
					// 2 anywhere does not.
					if(Anim.GetFloat("CombatType") != 2){
						Anim.SetFloat("CombatType",2);
						
						// Enemies are Smart!!
						
						int evade = Random.Range(0,5);
						
							if(evade > 2 && NextDistance > 3f){
							
						
							Anim.SetTrigger("Evading");
							
							
							
								
							}
					
					}
					
						if(Anim.GetFloat("RunType") != ShootTypeIndex){
						
							Anim.SetFloat("RunType",ShootTypeIndex);
					}
					
			
				
			}
			else{
				
					Anim.SetFloat("MeleeType",currentSpeed);
					
						if(!Anim.GetBool("Melee")){
					Anim.SetBool("Melee",true);
				}
				
			}
		
		}
		
		/// <summary>
		/// Keeps the Animator's ShootType, the gun's selection and ShootTypeIndex on the same
		/// index.
		/// </summary>
		public void SwitchMyWeapon(int weaponIndex){
		
				
				Anim.SetFloat("ShootType",weaponIndex);
				
				Gun.SelectWeapon(weaponIndex);
				ShootTypeIndex = weaponIndex;
		
		}
		
		
		/// <summary>
		/// CombatType is set to 3 only when shooting starts; the gun fires only with a weapon index
		/// above 0 and a known PlayerTarget, and is told to stop otherwise.
		/// </summary>
		public void Shooting(bool shoot){
			
			if(shoot && Anim.GetFloat("CombatType") != 3){
				Anim.SetFloat("CombatType",3);
			}
						
						
			if(ShootTypeIndex > 0 && PlayerTarget != null ){
				Gun.shoot(shoot);
			}else{
			
				Gun.shoot(false);
				
			}
		
		}
	
		void Dead(){
			canStop = true;
			canShoot = false;
		}
		
		public void BatEventActive(){
			BatCollider.enabled = true;
		
		}
		
		public void BatEventDisactive(){
			BatCollider.enabled = false;
		}
	}
