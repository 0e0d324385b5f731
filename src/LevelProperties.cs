/*
 * Sets up one level when its object wakes. It finds the player input and gameplay controllers,
 * hides the drop point and end point, totals the enemy counts of all fighter groups, and passes
 * level time and that total to the gameplay controller. If the level starts on foot it places the
 * player fighter. If a NavMeshAgent child exists, a coroutine places enemy fighters one at a time
 * on reachable NavMesh points around that agent, setting each one's aim target, alert state, drop
 * item and behaviour from its group. Later, LevelStatusUpdate reveals either the drop point or the
 * end point.
 */
using UnityEngine;
using System.Collections;

public class LevelProperties : MonoBehaviour
{
	#region Global Variables

	/// <summary>
	/// Child agent used only as the origin for reachability tests; Awake stops it so it stays put.
	/// </summary>
	private NavMeshAgent Spawner;
	private PlayerInputCtrl PICTRL;

	public GamePlayController GPController;

	[Header("	Level Settings")]
	[Space(10)]
	[Space(10)]
	public	bool isTutorialLevel;
	public	int MyLevelNo;

	public	GameObject	Fighter_Enemy_Prefab;
	/// <summary>
	/// Awake adds every group's Count to whatever value this field holds from the Inspector, so a
	/// nonzero preset raises the target sent to GamePlayController.
	/// </summary>
	public	int totalFighters;
	public	float LevelTime;
	public	float spawnRadius = 20f;

	public EnemyFighters[] FighterEnemies;
	public	Door	DoorManager;

	public	GameObject[] Actives;
	public	GameObject[] Deactives;
	public string ObjectiveMessage;

	//Player Control
	[Header("	Player Settings")]
	[Space(10)]
	public	MyTypeOfPlayer	StartingControls;
	public	Transform		spawnPointForPlayerFighter;
	public	GameObject		Endpoint;

	public	bool isDropThings;
	public	GameObject DropUsePoint;

	#endregion

	public string getObjective()
	{
		return ObjectiveMessage;
	}

	public float getLevelTime()
	{
		return LevelTime;
	}

	NavMeshPath path;

	public	void setTutorial(bool b)
	{
		isTutorialLevel = b;
	}

	/// <summary>
	/// Stopping all coroutines first keeps two spawn loops from running at once.
	/// </summary>
	public void spawnFightersNow()
	{
		StopAllCoroutines();
		StartCoroutine(Spawn());
	}

	public void setActiveEndPoint(bool b)
	{
		Endpoint.SetActive(b);
	}

	public	bool getDropThingLevelStatus()
	{
		return isDropThings;
	}

	/// <summary>
	/// Reveals the drop point on levels flagged isDropThings and the end point otherwise; Awake
	/// hides both until this call.
	/// </summary>
	public void LevelStatusUpdate()
	{
		if(isDropThings)
		{
			setActiveDroping(true);
		}else
		{
			setActiveEndPoint(true);
		}
	}


	public void setActiveDroping(bool b)
	{
		DropUsePoint.SetActive(b);
	}
	
	/// <summary>
	/// Does nothing when no LevelAnimationController is in the scene; otherwise shows its animation
	/// set, stores the trigger name and starts it with this level's number.
	/// </summary>
	public void AnimControl(string NameTrg)
	{
		LevelAnimationController anim = FindObjectOfType<LevelAnimationController> ();
		if(anim)
		{
			anim.AnimSet.SetActive(true);
			anim.TriggerAnim = NameTrg;
			anim.setAnim(anim.PlayerAnim.transform, anim.PlayerAnimCamera, MyLevelNo);
		}
	}
	
	void startFighter()
	{
		PICTRL.StartFighter(spawnPointForPlayerFighter);
	}


	void Awake()
	{
		PICTRL = FindObjectOfType<PlayerInputCtrl> ();

		this.GPController = FindObjectOfType<GamePlayController> ();

		setActiveDroping (false);
		setActiveEndPoint (false);


		this.Spawner = this.GetComponentInChildren<NavMeshAgent> ();
		// Example: groups with Count 3 and 2, on a field starting at 0, give totalFighters 5.
		for (int i = 0; i < FighterEnemies.Length; i++)
		{
			totalFighters += FighterEnemies[i].Count;
		}

		if(GPController)
		{
			GPController.setGameTime(LevelTime);
			GPController.setGameTarget(totalFighters);
		}

		// Only the Fighter start places the player; the Vehicle branch does nothing here.
		if(StartingControls == MyTypeOfPlayer.Fighter)
		{
			startFighter();
		}else if(StartingControls == MyTypeOfPlayer.Vehicle)
		{
		}

		
		StopAllCoroutines();
		if(Spawner)
		{
			this.Spawner.Stop ();
			// Spawning needs both the agent as origin and at least one fighter.
			if(totalFighters > 0)
			{
				StartCoroutine (Spawn ());
			}
		}
		// Applied last: every object in Actives is switched on and every one in Deactives off.
		foreach(GameObject gobj in Actives)
		{
			gobj.SetActive(true);
		}
		foreach(GameObject gobj in Deactives)
		{
			gobj.SetActive(false);
		}
	}

	public	int getTotalEnemies()
	{
		return totalFighters;
	}

	IEnumerator Spawn()
	{
		path = new NavMeshPath ();
		int count_outer = 0;
		// Local copy of the target, counted down alongside the group Counts.
		int tFighters = totalFighters;
		// Ends at the last group too, since the counts may be used up already (a second call).
		while(tFighters > 0 && count_outer < FighterEnemies.Length)
		{
			NavMeshHit hit;
			// Retries a random point within spawnRadius of the agent, snapped to the nearest
			// NavMesh spot, until the agent has a complete path there; each try waits one frame,
			// so placement spreads over many frames.
			do
			{
				Vector3 randomDirection = Random.insideUnitSphere * spawnRadius;
				randomDirection += this.Spawner.transform.position;
				
				NavMesh.SamplePosition(randomDirection, out hit, spawnRadius, -1);
				this.Spawner.CalculatePath (hit.position,path);
				yield return null;
			}while(path.status != NavMeshPathStatus.PathComplete);
			
			// The location search runs before this check, so a group with Count 0 still costs one
			// successful search before it is skipped.
			if(FighterEnemies[count_outer].Count > 0)
			{
				// Rotation takes random X and Z angles from 0 to 360 and a Y angle of 0.
				GameObject fighter = Instantiate(Fighter_Enemy_Prefab,hit.position,Quaternion.Euler(Random.Range(0,360),0,Random.Range(0,360)));
				// Names count down within a group: a group named Thug with Count 3 yields Thug3,
				// then Thug2, then Thug1.
				fighter.name = FighterEnemies[count_outer].Name+FighterEnemies[count_outer].Count.ToString();

				if(StartingControls == MyTypeOfPlayer.Fighter)
				{
					fighter.GetComponentInChildren<Gangster>().ChangeAimTarget("Player");
					if(FighterEnemies[count_outer].isAlerted)
					{
						fighter.GetComponentInChildren<Gangster>().getAlerted();
					}
					EnemyLocator LE = fighter.GetComponent<EnemyLocator>();
					LE.changeMainCamera(PICTRL.getFighterCamera());

					// The DropOuts member name becomes the string, so Cash is passed as "Cash".
					fighter.GetComponentInChildren<Gangster>().setDropOut(FighterEnemies[count_outer].DropThing.ToString());

				}else if(StartingControls == MyTypeOfPlayer.Vehicle)
				{
					fighter.GetComponentInChildren<Gangster>().ChangeAimTarget("Vehicle");
				}


				// Type None matches no branch, so no behaviour is set for it.
				if(FighterEnemies[count_outer].EnemyFighterType == EnemyFighters.EnemyType.Normal)
				{
					fighter.GetComponentInChildren<Gangster>().setBehaviour("Normal");
				}else if(FighterEnemies[count_outer].EnemyFighterType == EnemyFighters.EnemyType.Bat)
				{
					fighter.GetComponentInChildren<Gangster>().setBehaviour("Bat");
				}else if(FighterEnemies[count_outer].EnemyFighterType == EnemyFighters.EnemyType.Pistol)
				{
					fighter.GetComponentInChildren<Gangster>().setBehaviour("Pistol");
				}else if(FighterEnemies[count_outer].EnemyFighterType == EnemyFighters.EnemyType.Rifle)
				{
					fighter.GetComponentInChildren<Gangster>().setBehaviour("Rifle");
				}

				FighterEnemies[count_outer].Count--;
				tFighters--;

				// An emptied group moves the loop on to the next one.
				if(FighterEnemies[count_outer].Count <= 0)
				{
					count_outer++;
				}

				if(tFighters <= 0)
				{
					tFighters = 0;
				}
			}else
			{
				count_outer++;
			}
		}
		StopCoroutine(Spawn());
	}

	#region EnumData

	public enum MyTypeOfPlayer
	{
		Fighter,Vehicle
	};

	/// <summary>
	/// Same members, in the same order, as EnemyFighters.DropOuts.
	/// </summary>
	public enum Dropings
	{
		None,Cash,Key,Code,Laptop,File
	};

	#endregion

	#region Classes

	[System.Serializable]
	public class EnemyVehicles
	{
		public string Name;
		public EnemyType EnemyVehicleType;
		public int spwaningIndex;

		public enum EnemyType
		{
			None,EnemyWithCar,EnemyWithGun,EnemyWithMissile,EnemyWithGrenade,EnemyWithMine
		};
	}

	[System.Serializable]
	public class EnemyFighters
	{
		public string Name;
		public bool isAlerted;
		public EnemyType EnemyFighterType;	
		public DropOuts DropThing;
		public int Count;

		public enum DropOuts {
			None,Cash,Key,Code,Laptop,File
		};

		public enum EnemyType
		{
			None,Normal,Bat,Pistol,Rifle
		};
	}

	[System.Serializable]
	public class WaveSystem
	{
		public EnemyFighters[] Enemy;
	}



	[System.Serializable]
	public class PlayerSetting
	{
		public string Name;
		public GameObject Vehicle;
		public int IndexOfVehicle
		{ get; set; }
	}

	[System.Serializable]
	public class Door {
		public DoorSystem[] LockDoors;
		public DoorSystem[] UnlockDoors;
	}

	#endregion
}
