/*
 * Drives the gameplay scene through typed command lines sent to Do, then checks HUD texts,
 * health-bar fills, animator flags, PlayerPrefs and the loaded scene. Play writes the prefs that
 * choose the Glasgow Primary level, seeds Random and loads the scene; every test but one starts
 * from it. DrawBat, Hit and HitPlayer build the command lines for drawing the bat and for bat
 * contacts in each direction, and the assertions pin the damage each contact gives. Shown, Fill
 * and Anim read scene objects by path between commands.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	/// <summary>
	/// Quoted because the name holds a space, so a command line keeps it as one argument.
	/// </summary>
	const string Fighter = "\"Fighter Player\"";

	/// <summary>Loads level n of the Glasgow Primary series and closes its objective panel.</summary>
	void Play (int level)
	{
		PlayerPrefs.SetString ("GPSeason", "Glasgow");
		PlayerPrefs.SetString ("GPSeries", "Primary");
		// LevelComp is set one above the level, so finishing level 1 is later checked to raise it
		// to 3 and a failed level 1 to leave it at 2.
		PlayerPrefs.SetInt ("GlasgowPrimary_Level", level);
		PlayerPrefs.SetInt ("GlasgowPrimary_LevelComp", level + 1);
		PlayerPrefs.SetString ("Tutorial_Gameplay", "Done");
		// A fixed seed gives the same UnityEngine.Random sequence on every run, which keeps ranges
		// such as the cash bonus and the health fills reproducible.
		UnityEngine.Random.InitState (7);
		Load ("Gameplay_Gymnasium");
		Do ("wait 1", "GamePlay pauseButtonsAction resume");
	}

	/// <summary>Takes the bat out: combat mode on weapon 0 and its swing's collider open.</summary>
	void DrawBat ()
	{
		Do ("PlayerInput ChangePlayerMode", Fighter + " BatEventActive");
	}

	void Hit (string gangster, int times = 4)
	{
		// Each round touches the fighter's bat to the named gangster; four rounds take down a
		// Thug2 or Shooter1 at full health in these tests.
		for (int i = 0; i < times; i++)
			Do ("touch \"Fighter Player/Gun/Bat\" \"" + gangster + "/Gangster\"");
	}

	void HitPlayer (string gangster, int times)
	{
		// Each round first opens the gangster's own bat event, then touches that bat to the
		// fighter; from the assertions, one round on a full-health fighter leaves a fill of 0.75
		// and four leave 0.00.
		for (int i = 0; i < times; i++)
			Do (gangster + "/Gangster BatEventActive", "touch \"" + gangster + "/Gangster/Gun/Bat\" " + Fighter);
	}

	static bool Shown (string path)
	{
		return GameObject.Find (path) != null;
	}

	static float Fill (string path)
	{
		// Fill and Anim call GetComponent on whatever Find returns, so a path that is not found
		// throws a NullReferenceException instead of giving a value.
		return GameObject.Find (path).GetComponent<UnityEngine.UI.Image> ().fillAmount;
	}

	static Animator Anim (string path)
	{
		return GameObject.Find (path).GetComponent<Animator> ();
	}

	[Fact]
	public void AMissionRunsFromStartToEnd ()
	{
		Play (1);
		Assert.True (Shown ("Gymnasium/MissionObjects") && Shown ("Level1/LevelObjects"));
		Assert.Equal ("0 / 2", Text ("Canvas/HUD/targetTxt"));
		Do ("wait 10");
		// Play waits 1 s and this test 10 s more, so about 11 s of the 180 s countdown are gone:
		// 169 s shows as 2:49.
		Assert.Equal ("00:2:49", Text ("Canvas/HUD/GameTimerTxt"));
		DrawBat ();
		Hit ("Thug2");
		Assert.Equal ("1 / 2", Text ("Canvas/HUD/targetTxt"));
		// With one target still standing the end point is not in the scene yet, so the touch
		// command reports it as not found.
		Assert.Contains ("not found: EndPoint", Do ("touch " + Fighter + " EndPoint"));
		Hit ("Thug1");
		Assert.Equal ("Great", Text ("Canvas/Notify/Title"));
		Do ("touch " + Fighter + " EndPoint");
		Assert.Equal ("Objective Achieved", Text ("Canvas/Notify/Title"));
		// After six seconds the game is back at the main menu with the win stored: status GameUp
		// and LevelComp 3.
		Do ("wait 6");
		Assert.Equal ("MainMenuZalrotro", Application.loadedLevelName);
		Assert.Equal ("GameUp", PlayerPrefs.GetString ("GameStatus"));
		Assert.Equal (3, PlayerPrefs.GetInt ("GlasgowPrimary_LevelComp"));
		// No exception may have been recorded by EngineHost during the whole mission.
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void GangstersSpawnArmedShootAndFall ()
	{
		Play (2);
		foreach (string name in new string[] { "Thug1", "Shooter1", "Chief1" })
			Assert.Equal (0f, GameObject.Find (name).transform.position.y);
		Assert.True (Shown ("Thug1/Gangster/Gun/Bat"));
		Assert.True (Shown ("Shooter1/Gangster/Gun/Pistol"));
		Assert.False (Shown ("Shooter1/Gangster/Gun/Bat"));
		Do ("wait 4.5");
		// After 4.5 s, Shooter1 has fired on the fighter: health must be between half and 95
		// percent.
		Assert.InRange (Fill ("Canvas/HUD/PlayerHealth"), 0.5f, 0.95f);
		DrawBat ();
		Hit ("Shooter1", 1);
		Assert.InRange (Fill ("Shooter1/HealthBar/Bar"), 0.6f, 0.75f);
		Hit ("Shooter1", 3);
		Assert.True (Shown ("Cash_Drop"));
		Assert.Equal ("1 / 3", Text ("Canvas/HUD/targetTxt"));
		Assert.Equal (PlayerPrefs.GetInt ("PlayerGameScore").ToString (), Text ("Canvas/HUD/scoreTxt"));
		Gangster thug = GameObject.Find ("Thug1/Gangster").GetComponent<Gangster> ();
		Hit ("Thug1", 1);
		Do ("wait 0.1");
		// One hit makes Thug1 head to a point within 1.5 units of where it stands.
		Assert.InRange (Vector3.Distance (thug.Agent.destination, thug.transform.position), 0f, 1.5f);
		// Thug1 is set to drop nothing before its last hits, so its fall still counts as 2 / 3.
		Do ("Thug1/Gangster setDropOut None");
		Hit ("Thug1", 3);
		Assert.Equal ("2 / 3", Text ("Canvas/HUD/targetTxt"));
		// Chief1 needs five hits here because the weaker Wooden Bat is chosen before the fight.
		Do ("\"Canvas/Inventory/BaseBall Bat/Grid/Wooden Bat\" actionOfItem");
		Hit ("Chief1", 5);
		Assert.Equal ("3 / 3", Text ("Canvas/HUD/targetTxt"));
		Do ("Level2 spawnFightersNow", "wait 0.2");
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void AnAlertedGangsterChasesAFarTargetToWhereItIs ()
	{
		Play (2);
		Do ("wait 2");
		Gangster chief = GameObject.Find ("Chief1/Gangster").GetComponent<Gangster> ();
		// the fighter walks off (its steps are the animator's root motion, which the stand-in lacks)
		Transform fighter = GameObject.Find ("Fighter Player").transform;
		fighter.position = new Vector3 (0, 0, -20);
		// Fifty 0.02 s frames move the fighter 0.05 units each, 2.5 units in all; in every frame
		// the chief's destination must equal its target's current position, not an old one.
		for (int i = 0; i < 50; i++) {
			fighter.position += new Vector3 (0.05f, 0, 0);
			Do ("wait 0.02");
			Assert.Equal (chief.CurrTargetObj.transform.position, chief.Agent.destination);
		}
	}

	[Fact]
	public void TheFighterMovesSwitchesShootsAndStrikes ()
	{
		Play (1);
		Animator fighter = Anim ("Fighter Player");
		Do ("stick 0.3", "wait 0.1");
		Assert.True (fighter.GetBool ("Melee"));
		// A light stick push of 0.3 gives a melee blend between 0.1 and 1; a push of 0.9 gives
		// exactly 2.
		Assert.InRange (fighter.GetFloat ("MeleeType"), 0.1f, 1f);
		Do ("stick 0.9", "wait 0.5");
		Assert.Equal (2f, fighter.GetFloat ("MeleeType"));
		Do ("stick 0", "PlayerInput switchMyWeapon", "PlayerInput ChangePlayerMode");
		Assert.True (Shown ("Canvas/FighterControls/FighterUI/ChangeMode/CombatMode"));
		Assert.False (Shown ("Canvas/FighterControls/FighterUI/ChangeMode/MeleeMode"));
		Assert.True (Shown ("Fighter Player/Gun/Pistol"));
		// Touching the aim trigger puts Thug2 in reach, and one second of fire takes its bar to
		// 0.70.
		Do ("touch \"Fighter Player/AutoAim\" \"Thug2/Gangster\"", "PlayerInput shooting true", "wait 1");
		Assert.Contains ("Thug2/HealthBar/Bar: fill 0.70", Do ("show"));
		Do ("PlayerInput shooting false", "PlayerInput kick true", Fighter + " KickRightEventActive");
		Assert.True (fighter.GetBool ("Kick"));
		Do ("touch \"Fighter Player/RightFoot\" \"Thug2/Gangster\"");
		// The kick takes the bar from 0.70 to 0.55; a second touch of the same foot reports no
		// contact, since the kick event was opened only once.
		Assert.Contains ("Thug2/HealthBar/Bar: fill 0.55", Do ("show"));
		Assert.Contains ("no contact", Do ("touch \"Fighter Player/RightFoot\" \"Thug2/Gangster\""));
		// Once Thug2 has left the aim trigger, a second of fire does not move its bar from 0.55.
		Do ("leave \"Fighter Player/AutoAim\" \"Thug2/Gangster\"", "PlayerInput shooting true", "wait 1");
		Assert.Contains ("Thug2/HealthBar/Bar: fill 0.55", Do ("show"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void TheFighterLeavesForTheVehicleAndReturnsAtItsSpawnPoint ()
	{
		Play (1);
		Assert.Equal (GameObject.Find ("Level1/PlayerSpawn").transform.position, GameObject.Find ("Fighter Player").transform.position);
		Do ("touch " + Fighter + " Vehicle/CarPicker");
		Assert.True (Shown ("Canvas/FighterControls/FighterUI/CarPick"));
		// After switching to the vehicle and 3.5 s, the fighter is gone, only the vehicle controls
		// show and Thug1 now targets the vehicle.
		Do ("PlayerInput ChangePlayerCTRL", "wait 3.5");
		Assert.False (Shown ("Fighter Player"));
		Assert.True (Shown ("Canvas/FighterControls/VehicleUI") && !Shown ("Canvas/FighterControls/FighterUI"));
		Gangster thug = GameObject.Find ("Thug1/Gangster").GetComponent<Gangster> ();
		Assert.Equal ("VehiclePlayer", thug.CurrTargetObj.tag);
		// A second press while the first one connects is ignored; the connect goes on.
		Find<PlayerInputCtrl> ().ChangePlayerCTRL ();
		Assert.Contains ("Player is Connected", Do ("PlayerInput ChangePlayerCTRL"));
		// The fighter comes back at the vehicle's spawn point, not where it left, and Thug1
		// retargets it.
		Assert.Equal (GameObject.Find ("Vehicle/VehicleSpawnPoint").transform.position, GameObject.Find ("Fighter Player").transform.position);
		Do ("wait 3.5", "stick 0.9", "wait 0.5");
		Assert.Equal (2f, Anim ("Fighter Player").GetFloat ("MeleeType"));
		Assert.Equal ("ForEnemy", thug.CurrTargetObj.tag);
		// The wait overlay must be fully faded once the fighter is back.
		Assert.Equal (0f, GameObject.Find ("Canvas/PleaseWait").GetComponent<CanvasGroup> ().alpha);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void StartingTheVehicleAfterTheWaitOverlayFadedLeavesItDown ()
	{
		Play (1);
		// The vehicle is started after the overlay has had a second to fade, and the overlay must
		// stay at zero.
		Do ("wait 1", "PlayerInput StartVehicle", "wait 1");
		Assert.False (Shown ("Fighter Player"));
		Assert.Equal (0f, GameObject.Find ("Canvas/PleaseWait").GetComponent<CanvasGroup> ().alpha);
		Assert.Empty (EngineHost.Exceptions);
	}

	/// <summary>The gameplay scene started with no level chosen: no fighter ever connects.</summary>
	[Fact]
	public void WithNoFighterYetTheControlsWaitForOne ()
	{
		Load ("Gameplay_Gymnasium");
		Do ("wait 0.1");
		// Only exceptions that mention PlayerInputCtrl fail this test; others are allowed.
		Assert.DoesNotContain (EngineHost.Exceptions, e => e.ToString ().Contains ("PlayerInputCtrl"));
	}

	[Fact]
	public void CashPaysABonusAndACodeTicksItsToggle ()
	{
		Play (2);
		DrawBat ();
		Hit ("Chief1");
		// The drop point stays hidden until the code the chief dropped is picked up.
		Assert.False (Shown ("Level2/DropPoint"));
		Do ("touch " + Fighter + " Code_Drop");
		Assert.Contains ("Canvas/Collections/Code_Tgl: on", Do ("show"));
		Assert.True (Shown ("Level2/DropPoint"));
		Hit ("Thug1");
		// Touching, leaving and touching the cash again must leave a HUD cash value from 50 to 100
		// equal to LevelBonus.
		Do ("touch " + Fighter + " Cash_Drop", "leave " + Fighter + " Cash_Drop", "touch " + Fighter + " Cash_Drop");
		Assert.InRange (int.Parse (Text ("Canvas/HUD/cashTxt")), 50, 100);
		Assert.Equal (Text ("Canvas/HUD/cashTxt"), PlayerPrefs.GetInt ("LevelBonus").ToString ());
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void DoorsOpenToTheirSideAndContactsHurt ()
	{
		Play (1);
		Animator door = Anim ("Doors/Door"), locked = Anim ("Doors/LockedDoor");
		Do ("touch " + Fighter + " Doors/Door", "touch " + Fighter + " Doors/LockedDoor");
		// The fighter opens the door towards the opposite side, while the locked door sets neither
		// flag.
		Assert.True (door.GetBool ("OpenDoorOpposit"));
		Assert.False (locked.GetBool ("OpenDoorOpposit") || locked.GetBool ("OpenDoor"));
		Do ("leave " + Fighter + " Doors/Door");
		Assert.False (door.GetBool ("OpenDoorOpposit"));
		Assert.True (GameObject.Find ("Thug2").transform.position.z > 6);
		// Thug2 starts past z 6, and its detection touching the door opens it the other way.
		Do ("touch Thug2/Gangster/Detection Doors/Door");
		Assert.True (door.GetBool ("OpenDoor"));
		HitPlayer ("Thug2", 1);
		// One gangster bat contact takes the fighter from 1.00 to 0.75.
		Assert.Contains ("Canvas/HUD/PlayerHealth: fill 0.75", Do ("show"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void InventoryGridsSelectTheStrongestItem ()
	{
		Play (1);
		string shown = Do ("show");
		// Each grid starts with its strongest item on: Steel Bat rather than Wooden Bat.
		Assert.Contains ("Canvas/Inventory/BaseBall Bat/Grid/Steel Bat: on", shown);
		Assert.Contains ("Canvas/Inventory/BaseBall Bat/Grid/Wooden Bat: off", shown);
		Assert.Contains ("Canvas/Inventory/Handgun Pistol/Grid/Desert Eagle: on", shown);
		Assert.Contains ("Canvas/Inventory/Assault Rifle/Grid/AK 47: on", shown);
		DrawBat ();
		Do ("\"Canvas/Inventory/BaseBall Bat/Grid/Wooden Bat\" actionOfItem");
		Assert.Contains ("Canvas/Inventory/BaseBall Bat/Grid/Steel Bat: off", Do ("show"));
		Hit ("Thug2", 1);
		HitPlayer ("Thug1", 3);
		shown = Do ("show");
		// With the Wooden Bat, one hit takes Thug2 to 0.80, and three hits from Thug1 take the
		// fighter to 0.80.
		Assert.Contains ("Thug2/HealthBar/Bar: fill 0.80", shown);
		Assert.Contains ("Canvas/HUD/PlayerHealth: fill 0.80", shown);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void OnlyABatSelectionReachesTheBatAndEachNamesItsItem ()
	{
		Play (1);
		Assert.Contains ("Canvas/Inventory/Handgun Pistol/SelectedName: \"Desert Eagle\"", Do ("show"));
		DrawBat ();
		Hit ("Thug2", 1);
		// The Steel Bat takes 0.35 per hit: 1.00 to 0.65.
		Assert.Contains ("Thug2/HealthBar/Bar: fill 0.65", Do ("show"));
		Do ("\"Canvas/Inventory/Handgun Pistol/Grid/Glock\" actionOfItem");
		Assert.Contains ("Canvas/Inventory/Handgun Pistol/SelectedName: \"Glock\"", Do ("show"));
		Hit ("Thug2", 1);
		// Choosing Glock renames the handgun selection but leaves the bat as it was: the next hit
		// again takes 0.35, 0.65 to 0.30.
		Assert.Contains ("Thug2/HealthBar/Bar: fill 0.30", Do ("show"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void TimeOutOrDeathFailsTheMission ()
	{
		Play (1);
		// 180 s from the start runs past the countdown and fails the mission.
		Do ("wait 180");
		Assert.Equal ("Time's Up!", Text ("Canvas/Notify/Title"));
		Assert.Equal ("GameOver", PlayerPrefs.GetString ("GameStatus"));
		DrawBat ();
		Hit ("Thug2");
		Hit ("Thug1");
		// Even with both targets down after the failure, the end point does not appear.
		Assert.Contains ("not found: EndPoint", Do ("touch " + Fighter + " EndPoint"));
		Do ("wait 6");
		Assert.Equal ("MainMenuZalrotro", Application.loadedLevelName);
		Play (1);
		HitPlayer ("Thug2", 4);
		// At 0.00 health the fighter is not yet dead; the notify panel shows only after one more
		// hit.
		Assert.Contains ("Canvas/HUD/PlayerHealth: fill 0.00", Do ("show"));
		Assert.False (Shown ("Canvas/Notify"));
		HitPlayer ("Thug2", 1);
		Assert.Equal ("You are Dead", Text ("Canvas/Notify/Title"));
		Assert.Equal ("GameOver", PlayerPrefs.GetString ("GameStatus"));
		Do ("wait 6");
		Assert.Equal ("MainMenuZalrotro", Application.loadedLevelName);
		// Neither failure raises LevelComp above the 2 that Play wrote.
		Assert.Equal (2, PlayerPrefs.GetInt ("GlasgowPrimary_LevelComp"));
	}

	[Fact]
	public void PauseStopsTheCountdownUntilResumeAndReplayOrMainLeave ()
	{
		Play (1);
		Do ("GamePlay Hud pause");
		string time = Text ("Canvas/HUD/GameTimerTxt");
		Do ("wait 3");
		Assert.True (Shown ("Canvas/PauseMenu"));
		// Three seconds paused leave the timer text unchanged, and two seconds after resume change
		// it.
		Assert.Equal (time, Text ("Canvas/HUD/GameTimerTxt"));
		Do ("GamePlay pauseButtonsAction resume", "wait 2");
		Assert.False (Shown ("Canvas/PauseMenu"));
		Assert.NotEqual (time, Text ("Canvas/HUD/GameTimerTxt"));
		DrawBat ();
		Hit ("Thug2");
		Do ("GamePlay Hud pause", "GamePlay pauseButtonsAction replay", "wait 1");
		Assert.Equal ("Gameplay_Gymnasium", Application.loadedLevelName);
		// Replay reloads the level with its target count back at 0 / 2.
		Assert.Equal ("0 / 2", Text ("Canvas/HUD/targetTxt"));
		Do ("GamePlay Hud pause", "GamePlay pauseButtonsAction main", "wait 1");
		Assert.Equal ("MainMenuZalrotro", Application.loadedLevelName);
		// Leaving to the main menu from the pause menu stores status NONE.
		Assert.Equal ("NONE", PlayerPrefs.GetString ("GameStatus"));
	}

	[Fact]
	public void TheBombIsReadyAfterFiveHitsAndHurtsAGangster ()
	{
		Play (1);
		Do ("\"Canvas/Inventory/BaseBall Bat/Grid/Wooden Bat\" actionOfItem");
		HitPlayer ("Thug2", 4);
		// Four hits taken are not enough for the bomb; the fifth shows its button.
		Assert.False (Shown ("Canvas/FighterControls/FighterUI/BombButton"));
		HitPlayer ("Thug2", 1);
		Assert.True (Shown ("Canvas/FighterControls/FighterUI/BombButton"));
		Do ("PlayerInput bomb", "wait 1.5");
		Assert.False (Shown ("Canvas/FighterControls/FighterUI/BombButton"));
		Do ("touch Bomb Thug1/Gangster");
		// The thrown bomb takes Thug1 from 1.00 to 0.90.
		Assert.Contains ("Thug1/HealthBar/Bar: fill 0.90", Do ("show"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void TheClipEmptiesIntoAReloadThatHoldsFire ()
	{
		Play (1);
		// Aiming at both thugs and firing 5.9 s downs Thug1, leaves Thug2 at 0.80 and empties the
		// clip into a reload.
		Do ("PlayerInput switchMyWeapon", "PlayerInput ChangePlayerMode", "touch \"Fighter Player/AutoAim\" \"Thug1/Gangster\"", "touch \"Fighter Player/AutoAim\" \"Thug2/Gangster\"", "PlayerInput shooting true", "wait 5.9");
		Assert.True (Shown ("Canvas/HUD/Reloading"));
		Assert.Equal ("1 / 2", Text ("Canvas/HUD/targetTxt"));
		Assert.Contains ("Thug2/HealthBar/Bar: fill 0.80", Do ("show"));
		Do ("wait 1.5");
		Assert.Contains ("Thug2/HealthBar/Bar: fill 0.80", Do ("show"));
		Do ("wait 0.3");
		Assert.False (Shown ("Canvas/HUD/Reloading"));
		// No damage lands during 1.5 s more of reload; after 0.3 s more the reload is over and the
		// next shot takes Thug2 to 0.70.
		Assert.Contains ("Thug2/HealthBar/Bar: fill 0.70", Do ("show"));
	}

	[Fact]
	public void ADropLevelsTargetOpensItsDropPointNotTheEndPoint ()
	{
		Play (2);
		DrawBat ();
		foreach (string name in new string[] { "Thug1", "Shooter1", "Chief1" })
			Hit (name);
		Assert.Equal ("3 / 3", Text ("Canvas/HUD/targetTxt"));
		Assert.True (Shown ("Level2/DropPoint"));
		// With all three level-2 targets down, the drop point opens and the end point stays
		// hidden.
		Assert.False (Shown ("Level2/EndPoint"));
	}

	[Fact]
	public void EachDropTicksItsToggleAndItsDropPointOpensTheEndPoint ()
	{
		// Levels 4, 6 and 8 each drop their own item that ticks its own toggle; after the loop,
		// level 8 is the loaded scene.
		foreach (var (level, drop, toggle) in new[] { (4, "Laptop", "Mobile_Tgl"), (6, "File", "Remote_Tgl"), (8, "Key", "Key_Tgl") }) {
			Play (level);
			DrawBat ();
			Hit ("Chief1");
			Do ("touch " + Fighter + " " + drop + "_Drop");
			Assert.Contains ("Canvas/Collections/" + toggle + ": on", Do ("show"));
		}
		Do ("touch " + Fighter + " DropPoint");
		Assert.False (Shown ("Level8/EndPoint"));
		// The end point appears only after the drop point has been touched and 1.1 s have passed.
		Do ("wait 1.1");
		Assert.True (Shown ("Level8/EndPoint"));
		Assert.Empty (EngineHost.Exceptions);
	}
}
