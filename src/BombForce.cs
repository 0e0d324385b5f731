/*
 * Moves a projectile forward each frame, and on entering an Enemy-tagged trigger damages it,
 * pushes it back, plays a hit sound and spawns a one-second effect.
 */
using UnityEngine;

public class BombForce : MonoBehaviour {

	Rigidbody rb;
	public float speed = 10f;
	public float damageValue = 10f;
	public AudioClip HitSounds;
	public GameObject Effect;

	void Start () {
		rb = GetComponent<Rigidbody>();
	}

	void Update () {

		// Movement is done through the transform, not physics; the Rigidbody only gates it.
		if (rb != null)
		{
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
		
	}

	void OnTriggerEnter (Collider Other){

		if (Other.gameObject.tag == "Enemy")
		{
			// Every Enemy-tagged object must carry Gangster and Rigidbody components.
			Other.gameObject.GetComponent<Gangster>().Damage(damageValue);
			Other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.back * 100 * Time.deltaTime,ForceMode.Impulse);
			GameObject effect = Instantiate(Effect, Other.gameObject.transform.position,Quaternion.identity);
			GetComponent<AudioSource>().PlayOneShot(HitSounds);
			Destroy(effect,1f);
		}
		else if (Other.gameObject.tag == "Untagged")
		{

		}


	}
	
}
