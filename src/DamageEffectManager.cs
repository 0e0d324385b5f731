/*
 * Holds the damage a hitting collider deals. Start picks melee kick or punch damage from a level
 * stored in PlayerPrefs. While the component is enabled, inventory events set bat damage. A
 * collision with an Enemy or FighterPlayer applies that damage, spawns Effect at the first contact
 * for two seconds, and plays a random hit sound through the root AudioSource.
 */
using UnityEngine;

public class DamageEffectManager : MonoBehaviour {
	public GameObject Effect;
	public AudioClip[] HitSounds;
	private AudioSource aSource;
	public bool isPalyer;
	public bool isBat;
	public bool isMelee_Punch;
	public bool isMelee_Kick;
	public float damageValue=25;

	void OnEnable(){
		MyEventHandler.UpdateInventory += setUpdate;
	}

	// Use this for initialization
	void Start () {
		if(isPalyer){
			if(isMelee_Kick){
				// The key joins the stored GPSeason and GPSeries strings with "_Level"; levels
				// below 3 get the larger value (kick 15, punch 8), and later levels get 10 and 5.
				if(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level")<3){
					damageValue=15;
				}else{
					damageValue=10;
				}
			}else if(isMelee_Punch){
				if(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level")<3){
					damageValue=8;
				}else{
					damageValue=5;
				}
			}
		}
		if(transform.root.GetComponent<AudioSource>()){
			aSource=transform.root.GetComponent<AudioSource>();
		}
	}
	
	void OnDisable(){
		MyEventHandler.UpdateInventory -= setUpdate;
	}

	/// <summary>
	/// Only "BaseBall Bat" updates count; a player bat takes the full value, and a non-player bat
	/// takes a third of it, so 30 gives 10.
	/// </summary>
	public void setUpdate (string cat,string name,float Damage){
		if(cat != "BaseBall Bat") return;
		if(isPalyer){
			if(isBat){
				damageValue=Damage;
			}
		}else{
			if(isBat){
				damageValue=Damage/3;
			}		
		}
	}

	void OnCollisionEnter(Collision Other){
		ContactPoint Contact1 = Other.contacts[0];
		if(Other.gameObject.tag=="Enemy"){
			Other.gameObject.GetComponent<Gangster>().Damage(damageValue);
			GameObject Eff =Instantiate(Effect,Contact1.point,Quaternion.identity);
			aSource.PlayOneShot(HitSounds[Random.Range(0,HitSounds.Length)]);
			Destroy(Eff,2);
		}else if(Other.gameObject.tag=="FighterPlayer" ){
			Other.gameObject.GetComponent<PlayerCtrl>().Damage(damageValue);
			GameObject Eff =Instantiate(Effect,Contact1.point,Quaternion.identity);
			aSource.PlayOneShot(HitSounds[Random.Range(0,HitSounds.Length)]);
			Destroy(Eff,2);
			if(GetComponent<CapsuleCollider>()){
				GetComponent<CapsuleCollider>().enabled=false;
			}
		}
		
		// Runs after any collision, including ones with neither tag.
		if(GetComponent<SphereCollider>()){
			GetComponent<SphereCollider>().enabled=false;
		}
	}
}
