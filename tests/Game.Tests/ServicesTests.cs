/*
 * Checks the result panel, ad and purchase calls, tutorials, cut scenes, touch samples and
 * gameplay cameras. Each test loads a scene, sends commands through Do, then reads PlayerPrefs,
 * texts and object states. Results and Level seed PlayerPrefs before Load, for a finished level or
 * for a level about to be played, and Active and CameraOn read scene objects afterwards. Commands
 * read as an object, then a method and its arguments, and names that hold spaces are quoted. Tests
 * that change a shared test answer, such as Advertisement.TestResult or NeedPopup, set it back in
 * a finally block.
 */
using System.Linq;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : GameTest
{
	/// <summary>
	/// Quoted because the object name holds a space; the trailing space lets a method name be
	/// appended.
	/// </summary>
	const string Panel = "\"GameUp Menu\" ";
	/// <summary>
	/// Path form of the practice tutorial object, also with a trailing space.
	/// </summary>
	const string Practice = "Canvas/PracticeTutorial ";

	/// <summary>
	/// Seeds a result waiting on the menu: 100 cash, 5 gold, 30 XP, a 20 cash bonus and a score of
	/// 70. The practice tutorial is marked done so it does not open instead.
	/// </summary>
	static void Results (string status)
	{
		PlayerPrefs.SetString ("Tutorial_Practice", "Done");
		PlayerPrefs.SetString ("GameStatus", status);
		PlayerPrefs.SetInt ("CashReward", 100);
		PlayerPrefs.SetInt ("GoldReward", 5);
		PlayerPrefs.SetInt ("XpReward", 30);
		PlayerPrefs.SetInt ("LevelBonus", 20);
		PlayerPrefs.SetInt ("PlayerGameScore", 70);
	}

	/// <summary>
	/// Seeds level n of Glasgow Primary with LevelComp n + 1, which makes n the newest level;
	/// passing false leaves Tutorial_Gameplay unset so the gameplay tutorial runs.
	/// </summary>
	static void Level (int n, bool tutorialDone = true)
	{
		if (tutorialDone)
			PlayerPrefs.SetString ("Tutorial_Gameplay", "Done");
		PlayerPrefs.SetString ("GPSeason", "Glasgow");
		PlayerPrefs.SetString ("GPSeries", "Primary");
		PlayerPrefs.SetInt ("GlasgowPrimary_Level", n);
		PlayerPrefs.SetInt ("GlasgowPrimary_LevelComp", n + 1);
	}

	static bool Active (string path)
	{
		// GameObject.Find skips inactive objects, so this is false for objects that exist but are
		// turned off.
		return GameObject.Find (path) != null;
	}

	static bool CameraOn (string path)
	{
		// Throws when the object is missing or inactive, because Find then returns null.
		return GameObject.Find (path).GetComponent<Camera> ().enabled;
	}

	[Fact]
	public void ResultsPanelShowsAndPaysTheRewards ()
	{
		// The level reward of 100 and the bonus of 20 show at once, but Collect appears only after
		// the XP bar fills to 30/100 = 0.30, about 1.2 s later.
		Results ("GameUp");
		Load ();
		Assert.Equal ("100", Text ("Canvas/GameUp Menu/LevelRewardCash"));
		Assert.Equal ("20", Text ("Canvas/GameUp Menu/BonusRewardCash"));
		Assert.False (Active ("Canvas/GameUp Menu/CollectButtton"));
		Do ("wait 1.2");
		Assert.Equal ("30/100", Text ("Canvas/GameUp Menu/XPNeededTxt"));
		Assert.Contains ("Canvas/GameUp Menu/xpBar: fill 0.30", Do ("show"));
		Assert.True (Active ("Canvas/GameUp Menu/CollectButtton"));
		// Collecting adds 100 + 20 to 50 cash = 170, adds 5 to 15 gold = 20, and adds the score of
		// 70 and the 30 XP; it then closes the panel and deletes the reward keys.
		Do (Panel + "collectReward", "wait 1.5");
		Assert.Equal ("170", Text ("Canvas/Header/cashTxt"));
		Assert.Equal ("20", Text ("Canvas/Header/goldTxt"));
		Assert.Equal ("70", Text ("Canvas/Header/scoreTxt"));
		Assert.Equal ("30/100", Text ("Canvas/Header/xpText"));
		Assert.False (Active ("Canvas/GameUp Menu"));
		Assert.False (PlayerPrefs.HasKey ("CashReward") || PlayerPrefs.HasKey ("GameStatus") || PlayerPrefs.HasKey ("LevelBonus"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void Results_LosePanelContinuePaysTheBonusOnly ()
	{
		Results ("GameOver");
		Load ();
		Assert.True (Active ("Canvas/GameUp Menu/CollectButtton"));
		// Continue on a lost level pays only the 20 bonus (50 + 20 = 70) and the score; gold stays
		// at 15 and XP at 0.
		Do (Panel + "Continue", "wait 1");
		Assert.Equal ("70", Text ("Canvas/Header/cashTxt"));
		Assert.Equal ("15", Text ("Canvas/Header/goldTxt"));
		Assert.Equal ("70", Text ("Canvas/Header/scoreTxt"));
		Assert.Equal ("0/100", Text ("Canvas/Header/xpText"));
		Assert.False (PlayerPrefs.HasKey ("CashReward") || PlayerPrefs.HasKey ("GameStatus"));
	}

	[Fact]
	public void Results_OnlyAFinishedVideoDoublesTheReward ()
	{
		Results ("GameUp");
		Load ();
		// TestResult is static, so it is put back to Finished in finally even if Do throws.
		Advertisement.TestResult = ShowResult.Skipped;
		try {
			Do (Panel + "doublerewardBtn");
		} finally {
			Advertisement.TestResult = ShowResult.Finished;
		}
		// A skipped video leaves the reward at 100.
		Assert.Equal ("Interupted! reward can't be doubled", Text ("Canvas/GameUp Menu/MessageBox/Message"));
		Assert.Equal ("100", Text ("Canvas/GameUp Menu/LevelRewardCash"));
		Do (Panel + "doublerewardBtn");
		// A finished video doubles both rewards to 200 and 40; collecting then gives 50 + 200 + 40
		// = 290 cash, 15 + 10 = 25 gold and a doubled score of 140.
		Assert.Equal ("congrats! reward has been doubled.", Text ("Canvas/GameUp Menu/MessageBox/Message"));
		Assert.Equal ("200", Text ("Canvas/GameUp Menu/LevelRewardCash"));
		Assert.Equal ("40", Text ("Canvas/GameUp Menu/BonusRewardCash"));
		Do (Panel + "collectReward", "wait 2");
		Assert.Equal ("290", Text ("Canvas/Header/cashTxt"));
		Assert.Equal ("25", Text ("Canvas/Header/goldTxt"));
		Assert.Equal ("140", Text ("Canvas/Header/scoreTxt"));
	}

	[Fact]
	public void Results_XpPastTheNextLevelsNeedStillOffersCollect ()
	{
		Results ("GameUp");
		// 160 XP passes the 100 needed at level 1; the panel's count stops at 150/150 and Collect
		// still shows.
		PlayerPrefs.SetInt ("XpReward", 160);
		Load ();
		Do ("wait 4");
		Assert.Equal ("150/150", Text ("Canvas/GameUp Menu/XPNeededTxt"));
		Assert.True (Active ("Canvas/GameUp Menu/CollectButtton"));
	}

	[Fact]
	public void Results_ReviewAfterTheThirdResultAndAnOfferEverySecondCollect ()
	{
		// Three results in a row: the second collect opens the special offer and the third the
		// rating popup. That popup resets ReviewCount to 0, and SpecialOfferAds ends at 1.
		for (int i = 1; i <= 3; i++) {
			Results ("GameUp");
			Load ();
			Do (Panel + "collectReward");
			Assert.Equal (i == 2, Active ("Canvas/SpecialOffer(Clone)"));
			Assert.Equal (i == 3, Active ("Canvas/PopUp(Clone)"));
		}
		Assert.Equal ("Do you like the game?", Text ("Canvas/PopUp(Clone)/Title"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ReviewCount"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SpecialOfferAds"));
	}

	[Fact]
	public void ServicesRunThroughTheirStandIns ()
	{
		PlayerPrefs.SetString ("Tutorial_Practice", "Done");
		Load ();
		// Each call writes a log line naming its service, and the asserts match those lines; the
		// purchase, made with billing not initiated, shows a popup instead.
		string log = Do ("IntegrationManager ShowBanner", "IntegrationManager GameFailPanel", "IntegrationManager ShowMoreGames",
			"IntegrationManager UpdateAnalytics Settings", "IntegrationManager LocalNotifications", "IntegrationManager Share",
			"IntegrationManager Purchase_Consumable cp_1");
		Assert.Contains ("AdMob: show banner", log);
		Assert.Contains ("Unity Ads: show video", log);
		Assert.Contains ("Chartboost: show more apps", log);
		Assert.Contains ("Analytics: screen Settings", log);
		Assert.Contains ("Notifications: schedule \"Game\" \"Your energy is full again\" in 3600 s", log);
		Assert.Contains ("Share on Native: Game, Join the fight", log);
		Assert.Equal ("Inapp manager not initiated (Inapp)", Text ("Canvas/MyPopup/Message"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void Services_RewardedVideoPaysOnlyWhenFinished ()
	{
		PlayerPrefs.SetString ("Tutorial_Practice", "Done");
		Load ();
		// A skipped video shows a popup and pays nothing, so cash stays 50.
		Advertisement.TestResult = ShowResult.Skipped;
		try {
			IntegrationManager.Instance.ShowUnityAds_RewardedVideo ("Cash", 500);
			Do ("wait 1");
		} finally {
			Advertisement.TestResult = ShowResult.Finished;
		}
		Assert.Equal ("Video Skipped", Text ("Canvas/MyPopup/Title"));
		Assert.Equal ("50", Text ("Canvas/Header/cashTxt"));
		Do ("Canvas/MyPopup Close");
		// A finished video pays the 500 after about a second: 550.
		IntegrationManager.Instance.ShowUnityAds_RewardedVideo ("Cash", 500);
		Do ("wait 1.1");
		Assert.Equal ("You have completed the video, collect your reward of 500 Cash", Text ("Canvas/MyPopup/Message"));
		Assert.Equal ("550", Text ("Canvas/Header/cashTxt"));
		Do ("Canvas/MyPopup Close");
		// With NeedPopup false the video still pays (550 + 500 = 1050) but shows no popup;
		// NeedPopup is restored in finally because Instance is shared.
		IntegrationManager.Instance.NeedPopup = false;
		try {
			IntegrationManager.Instance.ShowUnityAds_RewardedVideo ("Cash", 500);
			Do ("wait 1.1");
		} finally {
			IntegrationManager.Instance.NeedPopup = true;
		}
		Assert.Equal (1050, PlayerPrefs.GetInt ("total_cash"));
		// Called as a command without the reward arguments, the video pays nothing and cash stays
		// 1050.
		Do ("IntegrationManager ShowUnityAds_RewardedVideo", "wait 1.1");
		Assert.Equal (1050, PlayerPrefs.GetInt ("total_cash"));
		Do ("Canvas/MyPopup Close");
		// The other video call logs its service and shows the completion message.
		Assert.Contains ("Heyzap: show incentivized video", Do ("IntegrationManager ShowHeyzApp_RewardsVideo"));
		Assert.Equal ("You have completed the video, collect your reward of (Heyzap)", Text ("Canvas/MyPopup/Message"));
	}

	[Fact]
	public void Services_PurchasePaysOnlyWhenBillingConnectedAndAnswersPaid ()
	{
		PlayerPrefs.SetString ("Tutorial_Practice", "Done");
		Load ();
		// In this run billing is not set up, so even a paid answer ends in the Error popup.
		UM_InAppPurchaseManager.Client.SetTestAnswer (true, true);
		Do ("IntegrationManager Purchase_Consumable cp_2");
		Assert.Equal ("Error", Text ("Canvas/MyPopup/Title"));
		// Clears the answer, then repeats the purchase in a new run with other flags.
		UM_InAppPurchaseManager.Client.SetTestAnswer (false, false);
		InNewRun (nameof (PurchaseConnected), true, false);
	}

	void PurchaseConnected ()
	{
		PlayerPrefs.SetString ("Tutorial_Practice", "Done");
		Load ();
		// The first purchase in this run, made before a paid answer is set here, pays nothing and
		// opens no popup.
		Do ("IntegrationManager Purchase_Consumable cp_2");
		Assert.False (Active ("Canvas/MyPopup"));
		Assert.Equal (50, PlayerPrefs.GetInt ("total_cash"));
		UM_InAppPurchaseManager.Client.SetTestAnswer (true, true);
		// With a paid answer, cp_2 adds 5000: 50 + 5000 = 5050.
		Do ("IntegrationManager Purchase_Consumable cp_2", "wait 0.1");
		Assert.Equal ("Congrats! you got Cash Pack of 5000", Text ("Canvas/MyPopup/Message"));
		Assert.Equal ("5050", Text ("Canvas/Header/cashTxt"));
	}

	[Fact]
	public void PracticeTutorialOpensItsStepsOneAtATime ()
	{
		// No Tutorial_Practice is saved, so the menu starts the practice tutorial after about a
		// second.
		Load ();
		Assert.False (Active ("Canvas/PracticeTutorial/TutorialUI"));
		Do ("wait 1.1");
		Assert.Equal ("Practice", Text ("Canvas/PracticeTutorial/TutorialUI/Title"));
		Assert.Equal ("Use the stick to walk and run.", Text ("Canvas/PracticeTutorial/TutorialUI/Description"));
		Assert.True (Active ("Canvas/PracticeTutorial/TutorialUI/Highlight0/Joystick"));
		// Next hides the step panel; learnMore brings up the next step a second later with its own
		// highlight and hides the previous one.
		Do (Practice + "Next");
		Assert.False (Active ("Canvas/PracticeTutorial/TutorialUI"));
		Do (Practice + "learnMore", "wait 1");
		Assert.Equal ("Punch", Text ("Canvas/PracticeTutorial/TutorialUI/Title"));
		Assert.True (Active ("Canvas/PracticeTutorial/TutorialUI/Highlight1/Punch"));
		Assert.False (Active ("Canvas/PracticeTutorial/TutorialUI/Highlight0"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void Tutorial_PracticeRepeatsAStepAndPays250AtTheEnd ()
	{
		Load ();
		// repeatStep after Next shows the same Practice step again.
		Do ("wait 1.1", Practice + "Next", Practice + "repeatStep", "wait 1");
		Assert.Equal ("Practice", Text ("Canvas/PracticeTutorial/TutorialUI/Title"));
		// Six more Next calls and learnMore finish the tutorial: it is saved as Done, the action
		// buttons hide, the reward panel opens and no story board starts.
		for (int i = 0; i < 6; i++)
			Do (Practice + "Next");
		Do ("wait 0.6", Practice + "learnMore");
		Assert.Equal ("Done", PlayerPrefs.GetString ("Tutorial_Practice"));
		Assert.True (Active ("Canvas/PracticeTutorial/TutorialReward"));
		Assert.All (Find<GamePlayTutorial> ().ActionButtons, b => Assert.False (b.activeSelf));
		Assert.False (Active ("StoryBoard"));
		// The reward is 250: 50 + 250 = 300.
		Do (Practice + "collectRewardTutorial", "wait 1");
		Assert.Equal ("300", Text ("Canvas/Header/cashTxt"));
	}

	[Fact]
	public void Tutorial_GameplayLevels1And2OpenTheirStepsAndPause ()
	{
		// On level 1 with the gameplay tutorial pending, the Move step opens after 3 s, pauses the
		// game and slows the time scale.
		Level (1, false);
		Load ("Gameplay_Gymnasium");
		Do ("wait 3");
		Assert.Equal ("Move", Text ("Canvas/GameplayTutorial/TutorialUI/Title"));
		Assert.True (Find<GamePlayController> ().isPause);
		Assert.InRange (Time.timeScale, 0.05f, 0.5f);
		// gotIt puts the time scale back to 1.
		Do ("Canvas/GameplayTutorial gotIt");
		Assert.Equal (1f, Time.timeScale);
		Do ("wait 1.1");
		Assert.Equal ("Look", Text ("Canvas/GameplayTutorial/TutorialUI/Title"));
		// After Look, the level 1 steps end without marking the tutorial Done, so level 2 shows
		// its own steps.
		Do ("Canvas/GameplayTutorial gotIt", "wait 1.1");
		Assert.False (Active ("Canvas/GameplayTutorial/TutorialUI"));
		Assert.False (Find<GamePlayController> ().isPause);
		Assert.Equal ("NotDone", PlayerPrefs.GetString ("Tutorial_Gameplay"));
		Level (2, false);
		Load ("Gameplay_Gymnasium");
		Do ("wait 3");
		Assert.Equal ("Weapons", Text ("Canvas/GameplayTutorial/TutorialUI/Title"));
		// Four gotIt presses close the level 2 steps and save the tutorial as Done.
		for (int i = 0; i < 4; i++)
			Do ("Canvas/GameplayTutorial gotIt", "wait 1.1");
		Assert.False (Active ("Canvas/GameplayTutorial/TutorialUI"));
		Assert.Equal ("Done", PlayerPrefs.GetString ("Tutorial_Gameplay"));
	}

	[Fact]
	public void PracticeReplacesTheControlRoomUntilBack ()
	{
		// Without the practice tutorial done, the Practice setup and the fighter are active, and
		// both menu cameras are off.
		Load ();
		Do ("wait 1.1");
		Assert.True (Active ("Practice") && Active ("Fighter Player") && Active ("Practice/FighterControls"));
		Assert.False (CameraOn ("ControlRoom/ControlRoomCamera") || CameraOn ("Main Camera"));
		// GoBack, after 0.4 s, removes the practice objects and the wait screen, turns both
		// cameras back on and shows MainMenu.
		Do ("Practice GoBack", "wait 0.4");
		Assert.DoesNotContain ("FighterControls", Do ("show"));
		Assert.False (Active ("Practice") || Active ("PleaseWait"));
		Assert.True (CameraOn ("ControlRoom/ControlRoomCamera") && CameraOn ("Main Camera"));
		Assert.Equal (1f, GameObject.Find ("Canvas/MainMenu").GetComponent<CanvasGroup> ().alpha);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void ControlRoom_CyclesItsScreensAndViews ()
	{
		PlayerPrefs.SetString ("Tutorial_Practice", "Done");
		Load ();
		// After 3.1 s Screen1 is off and Screen2 shows one of three materials; 2 s later it shows
		// one of two texts.
		Do ("wait 3.1");
		Assert.Equal ("Off", GameObject.Find ("ControlRoom/Screen1").GetComponent<MeshRenderer> ().sharedMaterial.name);
		Assert.Contains (GameObject.Find ("ControlRoom/Screen2").GetComponent<MeshRenderer> ().sharedMaterial.name, new[] { "Map", "Cameras", "Files" });
		Do ("wait 2");
		Assert.Contains (GameObject.Find ("ControlRoom/Screen2").GetComponent<TextMesh> ().text, new[] { "TRACKING TARGET", "ACCESS GRANTED" });
		Vector3 camera = GameObject.Find ("ControlRoom/ControlRoomCamera").transform.position;
		// The camera's distance from (4, 2, -3) is expected to be between 3.9 and 4.9 units.
		Assert.InRange (Vector3.Distance (camera, new Vector3 (4, 2, -3)), 3.9f, 4.9f);
	}

	[Fact]
	public void CutScenesHandOnToTheFirstMission ()
	{
		Load ();
		Do ("wait 1.1");
		// Five Next calls and 0.6 s end the practice. It hands over to the first story board shot,
		// with its sound looping and the fader part of the way through.
		for (int i = 0; i < 5; i++)
			Do (Practice + "Next");
		Do ("wait 0.6");
		Assert.False (Active ("Practice"));
		AudioSource sound = GameObject.Find ("StoryBoard/SecurityRoomCam_01").GetComponent<AudioSource> ();
		Assert.True (sound.isPlaying && sound.loop);
		Assert.InRange (GameObject.Find ("Canvas/Fader").GetComponent<CanvasGroup> ().alpha, 0.5f, 0.99f);
		// These methods are called as the shot's events; after them the last sound played is a
		// one-shot and looping has stopped.
		Do ("StoryBoard/SecurityRoomCam_01 LookArroud", "StoryBoard/SecurityRoomCam_01 AgentAnrgy",
			"StoryBoard/SecurityRoomCam_01 AgentAnrgyWalkOut", "StoryBoard/SecurityRoomCam_01 Next", "wait 2.1");
		Assert.Equal ("chairMove", sound.lastOneShot.name);
		Assert.False (sound.loop);
		Assert.False (Active ("StoryBoard/SecurityRoomCam_01"));
		Assert.True (Active ("StoryBoard/SecurityRoomCam_02"));
		// The second shot ends after 10 s, and the fader clears within 3 s more.
		Do ("wait 10");
		Assert.False (Active ("StoryBoard/SecurityRoomCam_02"));
		Do ("wait 3");
		Assert.InRange (GameObject.Find ("Canvas/Fader").GetComponent<CanvasGroup> ().alpha, 0f, 0.1f);
		Do ("StoryBoard/ClubAttack_Cam_01 AngryFace", "StoryBoard/ClubAttack_Cam_01 Next",
			"StoryBoard/LastAction_Cam_01 HitEnemy", "StoryBoard/LastAction_Cam_01 Next", "wait 3.1");
		// After the last shot the loading screen appears with the main camera on, and the gameplay
		// scene follows 0.5 s later.
		Assert.True (Active ("Canvas/Loading(Clone)"));
		Assert.True (CameraOn ("Main Camera"));
		Do ("wait 0.5");
		Assert.Equal ("Gameplay_Gymnasium", Application.loadedLevelName);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void SeasonEnding_FollowsLevel15AndReturnsToTheMenu ()
	{
		Level (15);
		Load ("Gameplay_Gymnasium");
		// On level 15 with target 19, touching the level's EndPoint ends the season, and the game
		// canvas and fighter camera go off.
		Do ("wait 2", "GamePlay pauseButtonsAction resume", "GamePlay updateTarget 19", "touch \"Fighter Player\" Gymnasium/Level15/EndPoint");
		Assert.True (Active ("SeasonEnding"));
		Assert.False (Active ("Canvas") || CameraOn ("FighterCamera"));
		// EndOfSeason shows a loading text after 2.1 s, and the menu loads 0.3 s later.
		Do ("SeasonEnding EndOfSeason", "wait 2.1");
		Assert.True (Active ("SeasonEnding/EndingCanvas/Loading..."));
		Do ("wait 0.3");
		Assert.Equal ("MainMenuZalrotro", Application.loadedLevelName);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void LevelIntro_PlaysAtTheDropPointThenOpensTheEndPoint ()
	{
		Level (2);
		Load ("Gameplay_Gymnasium");
		// On level 2, touching the DropPoint plays that level's intro; while it runs, the fighter
		// camera is off and the EndPoint is hidden.
		Do ("wait 2", "GamePlay pauseButtonsAction resume", "GamePlay updateTarget 3", "touch \"Fighter Player\" Gymnasium/Level2/DropPoint", "wait 0.5");
		Assert.True (Active ("LevelIntro/AnimSet/Anim_Level_2"));
		Assert.False (Active ("LevelIntro/AnimSet/Anim_Level_1") || CameraOn ("FighterCamera") || Active ("Gymnasium/Level2/EndPoint"));
		// Half a second into the intro the bar is 0.4 to 0.6 full; 0.6 s later the intro has ended
		// and the EndPoint is shown.
		Assert.InRange (Find<LevelAnimationController> ().animBar.fillAmount, 0.4f, 0.6f);
		Do ("wait 0.6");
		Assert.False (Active ("LevelIntro/AnimSet"));
		Assert.True (CameraOn ("FighterCamera") && Active ("Gymnasium/Level2/EndPoint"));
	}

	[Fact]
	public void EndCamera_TakesOverTheViewUntilReset ()
	{
		Level (3);
		Load ("Gameplay_Gymnasium");
		// Starting the end action with GameOver swaps the fighter camera for the end camera at (3,
		// 2, 3) and sets isGameOver; resetCamera swaps them back.
		Do ("wait 2", "GamePlay pauseButtonsAction resume", "ActionCamera _startAction GameOver", "wait 1");
		Assert.False (Active ("FighterCamera"));
		Assert.Equal (new Vector3 (3, 2, 3), GameObject.Find ("ActionCamera/EndCamera").transform.position);
		Assert.True (Find<ActionCameraOnEnd> ().isGameOver);
		Do ("ActionCamera resetCamera");
		Assert.True (Active ("FighterCamera"));
		Assert.False (Active ("ActionCamera/EndCamera"));
	}

	[Fact]
	public void CameraFollowsTheFighterAndTheArrowsTurn ()
	{
		Level (3);
		Load ("Gameplay_Gymnasium");
		Do ("wait 2", "GamePlay pauseButtonsAction resume");
		Assert.Equal (1f, GameObject.Find ("Canvas/TargetIndicator").GetComponent<CanvasGroup> ().alpha);
		Transform fighter = GameObject.Find ("Fighter Player").transform, camera = GameObject.Find ("FighterCamera").transform;
		// The fighter stands at (0, 0, 10) facing +x (yaw 90); after 5 s the camera sits 4 units
		// behind on x and 2 up, at (-4, 2, 10).
		fighter.position = new Vector3 (0, 0, 10);
		fighter.rotation = Quaternion.Euler (0, 90, 0);
		Do ("wait 5");
		Assert.InRange (Vector3.Distance (camera.position, new Vector3 (-4, 2, 10)), 0f, 0.2f);
		// The minimap arrow turns against the yaw: 360 - 90 = 270.
		Assert.Equal (270f, GameObject.Find ("Canvas/MiniMap/Arrow").transform.eulerAngles.z, 1);
		// A target on the camera's left turns the arrow one way, its mirror on the right the other.
		Transform marker = GameObject.Find ("ObjectiveMarker").transform, pointer = GameObject.Find ("Canvas/TargetIndicator").transform;
		float left = pointer.eulerAngles.z;
		marker.position = new Vector3 (0, 0, -10);
		Do ("wait 0.02");
		// Mirrored angles add up to about 360, within 5 degrees either way.
		Assert.InRange (left + pointer.eulerAngles.z, 355f, 365f);
		// A 100 px horizontal drag gives a rotation X of 2, and a 5000 px vertical drag reads 20.
		Do ("drag Canvas/FighterControls/FighterUI/DragArea 100 0", "drag Canvas/FighterControls/FighterUI/DragArea 0 5000");
		Assert.Equal (2f, Find<DragHandeler> ().getRotX_ (), 3);
		Assert.Equal (20f, Find<DragHandeler> ().getRotY_ ());
		// Holding the left button with Mouse X at 1 for one second turns the orbit camera to a yaw
		// of 250.
		EngineHost.SetMouseButton (0, true);
		EngineHost.SetAxis ("Mouse X", 1);
		Do ("wait 1");
		EngineHost.SetMouseButton (0, false);
		EngineHost.SetAxis ("Mouse X", 0);
		Assert.Equal (250f, GameObject.Find ("OrbitCamera").transform.eulerAngles.y, 1);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void Decorations_SlideshowAndLightsCycle ()
	{
		PlayerPrefs.SetString ("Tutorial_Practice", "Done");
		Load ();
		Image slide = GameObject.Find ("Canvas/SlideShow").GetComponent<Image> ();
		Material light = Find<LightingEffects> ().mat;
		// The slideshow shows Slide2 after 3 s and Slide3 after 5 s, and the lights' green stays
		// in the upper half of its range.
		Do ("wait 3");
		Assert.Equal ("Slide2", slide.overrideSprite.name);
		Do ("wait 2");
		Assert.Equal ("Slide3", slide.overrideSprite.name);
		Assert.InRange (light.color.g, 0.5f, 1f);
	}

	[Fact]
	public void CrowdAndStreetFighterAreSetUp ()
	{
		Level (3);
		Load ("Gameplay_Gymnasium");
		Do ("wait 1");
		Animator agent = GameObject.Find ("Crowd/Agent").GetComponent<Animator> (), dancer = GameObject.Find ("Crowd/Dancer").GetComponent<Animator> ();
		Animator casino = GameObject.Find ("Crowd/CasinoEnemy").GetComponent<Animator> (), loop = GameObject.Find ("Crowd/LoopDancer").GetComponent<Animator> ();
		// Each crowd animator gets only its own flag, and each ID is a whole number from 0 to 6.
		Assert.True (agent.GetBool ("Agent") && casino.GetBool ("Enemy") && dancer.GetBool ("Dance") && loop.GetBool ("LoopDance"));
		Assert.False (loop.GetBool ("Dance") || dancer.GetBool ("LoopDance"));
		foreach (float id in new[] { agent.GetFloat ("AgentID"), casino.GetFloat ("EnemyID"), dancer.GetFloat ("DanceID") })
			Assert.True (id >= 0 && id <= 6 && id == (int)id);
		StreetFighter street = Find<StreetFighter> ();
		// The street fighter's action points are Point1 to Point3 in order, and it targets the
		// player.
		Assert.Equal (new[] { "Point1", "Point2", "Point3" }, street.ActionPoints.Select (p => p.name));
		Assert.Equal ("Fighter Player", street.Target.name);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void TouchSamplesPickCubesCamerasAndLayers ()
	{
		PlayerPrefs.SetString ("Tutorial_Practice", "Done");
		Load ();
		Renderer left = GameObject.Find ("TouchSamples/Left/Cube").GetComponent<Renderer> (), right = GameObject.Find ("TouchSamples/Right/Cube").GetComponent<Renderer> ();
		// Tapping a cube turns it red; tapping the other cube puts the first back to its own
		// color.
		Do ("tap TouchSamples/Left/Cube");
		Assert.Equal (Color.red, left.material.color);
		Do ("tap TouchSamples/Right/Cube");
		Assert.Equal (Color.red, right.material.color);
		Assert.Equal (new Color (0.23529412f, 0.56078434f, 0.7882353f), left.material.color);
		// No finger marker exists until an empty spot is tapped further down.
		Assert.False (Active ("FingerMarker(Clone)"));
		MultiCameraUI cameras = Find<MultiCameraUI> ();
		// The camera toggles add cameras to EasyTouch's list and remove them: cam3 stays, and cam2
		// is taken off again.
		Do ("TouchSamples AddCamera2 true", "TouchSamples AddCamera3 true", "TouchSamples AddCamera2 false");
		Assert.Contains (cameras.cam3, EasyTouch.Cameras);
		Assert.DoesNotContain (cameras.cam2, EasyTouch.Cameras);
		int mask = EasyTouch.Get3DPickableLayer ().value;
		Do ("TouchSamples Layer1 true", "TouchSamples Layer3 true", "TouchSamples Layer2 false", "TouchSamples Layer1 false");
		// Layer1 to Layer3 map to bits 8 to 10. Layers 1 and 2 end off and layer 3 on, so the mask
		// becomes (mask & ~0x300) | 0x400.
		Assert.Equal ((mask & ~(3 << 8)) | 1 << 10, EasyTouch.Get3DPickableLayer ().value);
		// tap - touches no object, and the marker appears at (0, 0, 5) for finger 0.
		Do ("tap -");
		GameObject marker = GameObject.Find ("FingerMarker(Clone)");
		Assert.Equal (new Vector3 (0, 0, 5), marker.transform.position);
		Assert.Equal (0, marker.GetComponent<FingerTouch> ().fingerIndex);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void LoadingBarFollowsTheLoad ()
	{
		Level (3);
		Load ("Gameplay_Gymnasium");
		// Pausing and choosing main starts loading the menu. After 0.1 s the bar is 0.3 to 0.8
		// full and the gameplay scene is still current; after another 0.1 s the menu is loaded.
		Do ("GamePlay Hud pause", "GamePlay pauseButtonsAction main");
		Image bar = GameObject.Find ("Canvas/Loading.../LoadingBar").GetComponent<Image> ();
		Do ("wait 0.1");
		Assert.InRange (bar.fillAmount, 0.3f, 0.8f);
		Assert.Equal ("Gameplay_Gymnasium", Application.loadedLevelName);
		Do ("wait 0.1");
		Assert.Equal ("MainMenuZalrotro", Application.loadedLevelName);
		Assert.Empty (EngineHost.Exceptions);
	}
}
