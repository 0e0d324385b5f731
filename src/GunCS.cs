using UnityEngine;

/// <summary>
/// The weapons of a fighter, the player's or a gangster's. Weapons holds the bat (0), the pistol
/// (1) and the rifle (2); 5 and 10 select no weapon. While the trigger is held the pistol or rifle
/// fires every fireInterval seconds: a gangster's gun hits its aim target, the player's gun the
/// first live enemy its AutoAim holds, reloading when the clip is empty.
/// </summary>
public class GunCS : MonoBehaviour {

	public GameObject[] Weapons;
	public bool isGansgter;

	public float fireInterval = 0.5f;
	public float damage = 10f;

	[Header("\tPlayer's clip")]
	public int clipSize = 12;
	public int rounds = 12;
	public float reloadTime = 2f;

	[Header("\tBomb")]
	public GameObject bomb;
	public Transform muzzle;
	public float bombLifeTime = 5f;

	const int Pistol = 1;
	const int Rifle = 2;

	int selectedWeapon = 5;
	bool isShooting;
	float fireTimer;
	float reloadTimer;

	Transform aimTarget;
	AutoAim autoAim;
	PlayerCtrl player;

	void Start () {
		rounds = clipSize;
	}

	void Update () {
		if (reloadTimer > 0) {
			reloadTimer -= Time.deltaTime;
			return;
		}

		if (!isShooting || !hasGun ()) {
			return;
		}

		fireTimer += Time.deltaTime;
		if (fireTimer >= fireInterval) {
			fireTimer = 0;
			Fire ();
		}
	}

	public void SelectWeapon(int index){
		selectedWeapon = index;

		// An index the array does not hold, such as 5 or 10, hides every weapon.
		for (int i = 0; i < Weapons.Length; i++) {
			if (Weapons [i] != null) {
				Weapons [i].SetActive (i == index);
			}
		}
	}

	/// <summary>
	/// Gangsters call this every frame while they shoot, so only a press that was not already held
	/// starts a new burst. The first shot of a burst fires on the next frame.
	/// </summary>
	public void shoot(bool isShoot){
		if (isShoot && !isShooting) {
			fireTimer = fireInterval;
		}
		isShooting = isShoot;
	}

	public void setAimToTarget(Transform target){
		aimTarget = target;
	}

	public void FireBomb(){
		if (bomb == null) {
			return;
		}

		Transform from = muzzle;
		if (from == null) {
			from = transform;
		}

		GameObject B = Instantiate (bomb, from.position, from.rotation);
		B.name = bomb.name;
		Destroy (B, bombLifeTime);
	}

	bool hasGun(){
		return selectedWeapon == Pistol || selectedWeapon == Rifle;
	}

	void Fire(){
		if (isGansgter) {
			HitPlayer ();
			return;
		}

		rounds--;
		if (rounds <= 0) {
			Reload ();
		}

		HitEnemy ();
	}

	void HitPlayer(){
		if (aimTarget == null) {
			return;
		}

		// The aim target is the object tagged "ForEnemy"; the player's damage receiver may sit
		// below or above it.
		PlayerDamager damager = aimTarget.GetComponentInChildren<PlayerDamager> ();
		if (damager == null) {
			damager = aimTarget.GetComponentInParent<PlayerDamager> ();
		}
		if (damager != null) {
			damager.Damage (damage);
			return;
		}

		PlayerCtrl target = aimTarget.GetComponentInChildren<PlayerCtrl> ();
		if (target == null) {
			target = aimTarget.GetComponentInParent<PlayerCtrl> ();
		}
		if (target != null) {
			target.Damage (damage);
		}
	}

	void HitEnemy(){
		if (autoAim == null) {
			autoAim = findAutoAim ();
		}
		if (autoAim == null) {
			return;
		}

		for (int i = 0; i < autoAim.EnemiesInRange.Count; i++) {
			Transform enemy = autoAim.EnemiesInRange [i];
			// A destroyed enemy compares equal to null.
			if (enemy == null) {
				continue;
			}

			Gangster gangster = enemy.GetComponentInChildren<Gangster> ();
			if (gangster == null) {
				continue;
			}

			// A dying gangster has its collider disabled so it is not hit again.
			Collider body = gangster.GetComponent<Collider> ();
			if (body != null && !body.enabled) {
				continue;
			}

			gangster.Damage (damage);
			return;
		}
	}

	AutoAim findAutoAim(){
		PlayerCtrl owner = getPlayer ();
		if (owner != null && owner.GetComponentInChildren<AutoAim> () != null) {
			return owner.GetComponentInChildren<AutoAim> ();
		}
		if (GetComponentInChildren<AutoAim> () != null) {
			return GetComponentInChildren<AutoAim> ();
		}
		return transform.root.GetComponentInChildren<AutoAim> ();
	}

	PlayerCtrl getPlayer(){
		if (player == null) {
			player = GetComponentInParent<PlayerCtrl> ();
		}
		return player;
	}

	/// <summary>
	/// The clip is refilled at once and the gun stays silent for reloadTime, while PlayerCtrl plays
	/// its reload.
	/// </summary>
	void Reload(){
		rounds = clipSize;
		reloadTimer = reloadTime;
		fireTimer = fireInterval;

		if (getPlayer () != null) {
			getPlayer ()._doReload (reloadTime);
		}
	}
}
