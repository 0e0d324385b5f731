/*
 * Drives the player character: health and its two bars, the hit colliders of fists, feet and bat,
 * Animator parameters for movement and combat, the gun, reloading and the bomb. Damage lowers
 * health and a hit counter; once hitcount reaches zero, LateUpdate shows the bomb button, and
 * firing the bomb resets the counter. ChangePlayerMode toggles combat mode, choosing between the
 * given weapon index and index 5. With an armed weapon and no reload under way, LateUpdate pulls
 * the camera pose toward the firing pose. Health below zero plays the death animation, reports
 * game over to GamePlayController and destroys the object two seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerCtrl : MonoBehaviour 
{
	private GamePlayController GPController;
	private bool isDead;

	public GameObject UpperBoneWeaponary;

	public Image healthBar;
	/// <summary>
	/// World-space bar on an EnemyLocator in a parent, separate from the screen Image in healthBar;
	/// Damage updates both.
	/// </summary>
	private EnemyLocator HealthBar;

	bool takeShot;

	bool canReload;
	public GunCS gun;
	public SphereCollider RightHandCollider;
	public SphereCollider LeftHandCollider;

	public SphereCollider RightFootCollider;
	public SphereCollider LeftFootCollider;
	public CapsuleCollider BatCollider;



	float totalHealth = 100;
	float currentHealth = 100;

	/// <summary>
	/// Hits left before the bomb button appears; Damage counts it down to 0 and bomDelay sets it
	/// back to 5.
	/// </summary>
	public	int hitcount = 5;
	public int ShootTypeIndex;
	public	int WalkTypeIndex;
	public int RunTypeIndex;

	public Animator myAnim;

	#region CameraCover

	public	bool CanCameraMoveToNearOnFire;
	public	bool AutoAim;

	public	Transform defaultPose;
	public	Transform firingPose;

	/// <summary>
	/// Stored in Start from defaultPose so LateUpdate can ease the camera back after firing.
	/// </summary>
	public	Vector3 defaultValuePose;
	public	Quaternion defaultValueRotation;

	public	float speedOfFiring = 10;
	#endregion


	private bool canShoot;
	public bool CombatMode;

	// Use this for initialization
	void Start () 
	{
		myAnim = GetComponent<Animator> ();
		HealthBar = GetComponentInParent<EnemyLocator>();
		// All hit colliders start off; the Event methods below switch each one on and off around a
		// strike.
		RightHandCollider.enabled = false;
		LeftHandCollider.enabled = false;
		
		LeftFootCollider.enabled = false;
		RightFootCollider.enabled = false;

		BatCollider.enabled = false;
		// Non-combat weapon selection, the same index 5 that ChangePlayerMode picks when leaving
		// combat mode.
		gun.SelectWeapon(5);


		defaultValuePose = defaultPose.localPosition;
		defaultValueRotation = defaultPose.localRotation;

		InitializeHealth ();
	}

	public	bool getDeathInfo()
	{
		return this.isDead;
	}

	public	GameObject getUpperBone()
	{
		return UpperBoneWeaponary;
	}

	void InitializeHealth()
	{
		// Without a GamePlayController the screen bar stays unset and health keeps its field
		// value.
		if(FindObjectOfType<GamePlayController>())
		{
			GPController = FindObjectOfType<GamePlayController>();
			healthBar = GPController.getHealthBarImage();		
			currentHealth = totalHealth;
			healthBar.fillAmount =  currentHealth/totalHealth;		
		}
	}

	public void Damage(float dmg)
	{
		// A dead player takes no further damage and no change to the hit count.
		if(!isDead)
		{
			currentHealth -= dmg;
			if(hitcount >0)
			{
				hitcount--;
			}
		}


		// Death needs health strictly below zero; landing exactly on 0 leaves the player alive.
		if (currentHealth < 0)
		{
			currentHealth = 0;
			isDead = true;
			PlayerDead();

			if(HealthBar)
			{
				HealthBar.DestroyHealthBar();
			}

			if(GetComponent<CharacterController>())
			{
				GetComponent<CharacterController>().enabled = false;
			}
		}

		// Fill is health over 100: for example, 100 minus 30 damage gives 0.7.
		float value = currentHealth / 100;
		if(healthBar)
		{
			healthBar.fillAmount = value;

		}

		if(HealthBar)
		{
			HealthBar.updateBarValue(value);
		}
	}

	void LateUpdate() {


		if(CanCameraMoveToNearOnFire)
		{
			// The firing pose applies only with a weapon index above 0, no reload running and
			// combat mode on; otherwise the pose returns to the values stored in Start.
			if(ShootTypeIndex >0 && !canReload && CombatMode){
				
				// MoveTowards moves at most deltaTime times speedOfFiring per frame, for example
				// 0.02 s times 10 = 0.2 units, and Slerp with the same factor eases the rotation.
				defaultPose.localPosition = Vector3.MoveTowards(defaultPose.localPosition, firingPose.localPosition, Time.deltaTime * speedOfFiring);
				defaultPose.localRotation = Quaternion.Slerp(defaultPose.localRotation, firingPose.localRotation,Time.deltaTime*speedOfFiring );
				
			}else{
				
				defaultPose.localPosition = Vector3.MoveTowards(defaultPose.localPosition, defaultValuePose, Time.deltaTime * speedOfFiring);
				defaultPose.localRotation = Quaternion.Slerp(defaultPose.localRotation, defaultValueRotation,Time.deltaTime*speedOfFiring);
				
			}
			
			if(Input.GetKey(KeyCode.Space))
			{
				myAnim.SetTrigger("Fire");
			}
		}

		// Looked up every frame while hits are used up; the button stays on until bomDelay hides
		// it.
		if(!isDead && hitcount <=0)
		{
			FindObjectOfType<PlayerInputCtrl>().bombButton.SetActive(true);
		}
	}

	public	void PunchRightEventDisable()
	{
		RightHandCollider.enabled = false;
	}

	public	void PunchRightEventActive()
	{
		RightHandCollider.enabled = true;
	}

	public	void PunchLeftEventDisable()
	{
		LeftHandCollider.enabled = false;
	}

	public	void PunchLeftEventActive()
	{
		LeftHandCollider.enabled = true;
	}

	public	void KickLeftEventActive()
	{
		LeftFootCollider.enabled = true;
	}

	public	void KickLeftEventDisable()
	{
		LeftFootCollider.enabled = false;
	}

	public	void KickRightEventActive()
	{
		RightFootCollider.enabled = true;
	}

	public	void KickRightEventDisable()
	{
		RightFootCollider.enabled = false;
	}

	public	void BatEventActive()
	{
		BatCollider.enabled = true;
	}
	public	void BatEventDisactive()
	{
		BatCollider.enabled = false;
	}

	public	void evade()
	{
		myAnim.SetTrigger("Evading");
	}

	public	void Detach()
	{
		if(myAnim)
		{
			myAnim.Rebind();
		}
		HealthBar.DestroyHealthBar();
		Destroy(this.gameObject);
	}

	public void PlayerDead()
	{
		// Rebind resets the Animator before the Death trigger so the animation starts from the
		// default state.
		if(myAnim)
		{
			myAnim.Rebind();
			myAnim.SetTrigger("Death");
		}
		
		GamePlayController GP = FindObjectOfType<GamePlayController>();
		GP.GameCompleted("GameOverHealth");

		// The two-second delay leaves time for the death animation before the object is removed.
		Destroy(this.gameObject,2f);
	}

	#region NoiseControl
	
	/// <summary>
	/// Outside combat, idle clears Melee, which StartWalking and StartRunning set. In combat it
	/// feeds the speed to MeleeType and the weapon index to IdleType, writing each only when the
	/// value changes.
	/// </summary>
	public void StartIdle(float currentSpeed)
	{
		if(myAnim.GetBool("CombatMode"))
		{
			if(myAnim.GetFloat("MeleeType") != currentSpeed)
			{
				myAnim.SetFloat("MeleeType",currentSpeed);
				myAnim.ResetTrigger("Evading");
			}
			
			if(myAnim.GetFloat("IdleType") != ShootTypeIndex)
			{
				myAnim.SetFloat("IdleType",ShootTypeIndex);
			}
		}else
		{
			if(myAnim.GetFloat("MeleeType") != currentSpeed)
			{
				myAnim.SetFloat("MeleeType",currentSpeed);
			}
			if(myAnim.GetBool("Melee"))
			{
				myAnim.SetBool("Melee",false);
				myAnim.ResetTrigger("Evading");
			}
		}
	}
	
	public void StartWalking(float currentSpeed)
	{
		if(myAnim.GetBool("CombatMode"))
		{
			// Combat mode uses the absolute speed, so -0.5 and 0.5 give the same MeleeType blend.
			if(currentSpeed < 0)
			{
				currentSpeed *= -1;
			}
			
			if(myAnim.GetFloat("MeleeType") != currentSpeed)
			{
				myAnim.SetFloat("MeleeType",currentSpeed);
			}
			
			myAnim.SetFloat("WalkType",ShootTypeIndex);
		}else
		{
			myAnim.SetFloat("MeleeType",currentSpeed);
			
			if(!myAnim.GetBool("Melee"))
			{
				myAnim.SetBool("Melee",true);
			}
		}
	}
	
	public void StartRunning(float currentSpeed)
	{
		if(myAnim.GetBool("CombatMode"))
		{
			if(currentSpeed < 0)
			{
				currentSpeed *= -1;
			}
			
			if(myAnim.GetFloat("MeleeType") != currentSpeed)
			{
				myAnim.SetFloat("MeleeType",currentSpeed);
			}
			
			myAnim.SetFloat("RunType",ShootTypeIndex);
		}else
		{
			myAnim.SetFloat("MeleeType",currentSpeed);
			
			if(!myAnim.GetBool("Melee"))
			{
				myAnim.SetBool("Melee",true);
			}
		}
	}
	#endregion
	
	#region GunWork
	
	public void SwitchMyWeapon(int w)
	{
		myAnim.SetFloat("ShootType", w);
		gun.SelectWeapon(w);
		ShootTypeIndex = w;
	}
	
	/// <summary>
	/// Triggers the reload animation and keeps canReload true for reloadTime seconds. During that
	/// time GamePlayController is told a reload is running and LateUpdate holds the camera at its
	/// default pose.
	/// </summary>
	public void _doReload(float reloadTime)
	{
		myAnim.SetTrigger("Reloading");
		StartCoroutine(_reloading(reloadTime));
	}

	public	bool isReloadGun()
	{
		return canReload;
	}
	
	IEnumerator _reloading(float _time)
	{
		canReload = true;

		if(GPController)
		{
			GPController.RelaodingGun(true);
		}

		yield return new WaitForSeconds(_time);

		canReload = false;
		if(GPController)
		{
			GPController.RelaodingGun(false);
		}
	}

	public void shoot(bool isShoot)
	{
		canShoot = isShoot;
		if(canShoot)
		{
			// CombatType is 3 while shooting, otherwise the weapon index.
			myAnim.SetFloat("CombatType",3);
		}else
		{
			myAnim.SetFloat("CombatType",ShootTypeIndex);
		}
		
		// Weapon index 0 never reaches the gun, so only the animation changes.
		if(ShootTypeIndex > 0)
		{
			gun.shoot(canShoot);
		}
	}
	#endregion
	public	void bombing()
	{
		if(isDead)
			return;

		myAnim.SetTrigger("Fire");
		// The bomb leaves the gun 1.5 seconds after the Fire trigger; only isDead is checked here,
		// not hitcount.
		Invoke("bomDelay",1.5f);
	}

	void bomDelay()
	{
		gun.FireBomb();
		FindObjectOfType<PlayerInputCtrl>().bombButton.SetActive(false);
		hitcount = 5;
	}

	public	void ChangePlayerMode(int w)
	{
		// The mode flips on every call whatever w is; w only sets the weapon index.
		CombatMode = !CombatMode;
		ShootTypeIndex = w;
			// Rebind resets the Animator to its defaults, so CombatMode and ShootType are written
			// again afterwards.
			myAnim.Rebind();
		myAnim.SetBool("CombatMode", CombatMode );
		if(CombatMode)
		{
			myAnim.SetFloat("ShootType", ShootTypeIndex);
			gun.SelectWeapon(ShootTypeIndex);
			
		}else
		{
			gun.SelectWeapon(5);
			
		}
	}

	public	bool getPlayerMode()
	{
		return this.CombatMode;
	}
	public	void ChangeMode()
	{
	}

	public	void punch(bool p)
	{
		myAnim.SetBool("Punch",p);
	}

	public	void kick(bool k)
	{
		myAnim.SetBool("Kick",k);
	}
}
