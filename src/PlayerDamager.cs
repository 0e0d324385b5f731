/*
 * Counts its own hits and passes every damage amount on to the linked PlayerCtrl.
 */
using UnityEngine;

public class PlayerDamager : MonoBehaviour 
{
	public	PlayerCtrl		Player;

	public	int hitcount = 5;

	public	void Damage(float dmg)
	{
		if(hitcount >0)
		{
			hitcount--;
		}
		Player.Damage(dmg);
	}
}
