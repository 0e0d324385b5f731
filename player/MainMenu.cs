/*
 * Registers the two scene builders with EngineHost by name and builds the main menu scene, along
 * with the prefab builders both scenes share. MainMenu makes the shared prefabs and services
 * first. It then builds the camera, a canvas with GameController and nine menu panels, the control
 * room, the practice with its own player controls, the cut-scene chain and the menus' behaviours.
 * Order matters as in the gameplay scene: objects are built before anything that refers to them,
 * the story board before the practice tutorial that starts it, and Wire after each set of explicit
 * assignments.
 */
using System.Collections.Generic;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The two scenes, in build order: MainMenuZalrotro (index 0) and Gameplay_Gymnasium (index 1).
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The mission selection joins both lists into six sprites, snipers first, while the gun store
	/// keeps them apart.
	/// </summary>
	public static readonly string[] SniperGuns = { "M 107", "M 24", "SVD" };
	public static readonly string[] RifleGuns = { "AK 47", "M 16", "G 36" };

	public static void Register ()
	{
		// Pairs each scene name with the method that builds it.
		EngineHost.Register ("MainMenuZalrotro", MainMenu);
		EngineHost.Register ("Gameplay_Gymnasium", Gameplay);
	}

	// ------------------------------------------------------------------ prefabs both scenes use

	/// <summary>A UI panel kept as a prefab: its root holds the component.</summary>
	static T UIPrefab<T> (string name) where T : Component
	{
		GameObject go = Obj (name);
		// The RectTransform is added first, so the prefab root is a UI object before T is added.
		go.AddComponent<RectTransform> ();
		return go.AddComponent<T> ();
	}

	static GameObject PopupPrefab ()
	{
		return EngineHost.Prefab (Wire (UIPrefab<PopUp> ("PopUp")).gameObject);
	}

	static GameObject LoadingPrefab ()
	{
		// Built afresh by each scene that needs it; Gameplay calls it too.
		return EngineHost.Prefab (Wire (UIPrefab<Loading> ("Loading")).gameObject);
	}

	static void Services (GameObject popup)
	{
		IntegrationManager im = Obj ("IntegrationManager").AddComponent<IntegrationManager> ();
		im.NeedPopup = true;
		im.PopUpObj = popup;
		// Every integration flag is turned on.
		im.hasUnityAds = im.hasGoogleMobileAds = im.hasHeyzappAds = im.hasChartboostAds = true;
		im.hasLocalNotification = im.hasAnalytics = im.hasInappPurchases = true;
		im.Settings = new IntegrationManager.myPlatform[] { new IntegrationManager.myPlatform { PlatformType = IntegrationManager.myPlatform.typeOfPlatform.Google, AdmobBannerID = "test-banner", AdmobInterstetialID = "test-interstitial", AdmobRewardedVideoID = "test-rewarded" } };
		im.UnityAds_AndroidID = "test-game";
		im.UnityAds_zoneID = "rewardedVideo";
		im.UnityTestAds = true;
		im.HeyzappID = "test-publisher";
		im.AnalyticsID = "UA-TEST-1";
		im.AppID = "test-app";
		im.AppSignature = "test-signature";
		// One notification, set to 3600 seconds, which is one hour.
		im.notificationmanager = new IntegrationManager.NotificationManager[] { new IntegrationManager.NotificationManager { Description = "Your energy is full again", Seconds = 3600 } };
		im.Description = "Join the fight";
		im.ShareType = IntegrationManager.typeOfSharing.Native_Text;
		// GameDataReader lives on its own object beside the manager.
		Obj ("GameDataReader").AddComponent<GameDataReader> ();
	}

	static InventorySystem Inventory ()
	{
		InventorySystem inv = Obj ("InventorySystem").AddComponent<InventorySystem> ();
		// Five entries over three categories, which are the strings InventoryPanel uses in the
		// gameplay scene.
		inv.ListOfPlayerInventory = new List<InventorySystem.Invetory> {
			new InventorySystem.Invetory ("BaseBall Bat", "Wooden Bat", 20, 0),
			new InventorySystem.Invetory ("BaseBall Bat", "Steel Bat", 35, 1),
			new InventorySystem.Invetory ("Handgun Pistol", "Glock", 15, 0),
			new InventorySystem.Invetory ("Handgun Pistol", "Desert Eagle", 25, 1),
			new InventorySystem.Invetory ("Assault Rifle", "AK 47", 30, 0),
		};
		return inv;
	}

	/// <summary>The player's fighter: body, weapons, melee colliders, auto aim and the enemies' aim target.</summary>
	static GameObject FighterPrefab ()
	{
		// Tagged FighterPlayer, the tag the follow camera and the street fighter look for.
		GameObject go = Obj ("Fighter", (Transform)null, "FighterPlayer");
		go.AddComponent<CharacterController> ();
		PlayerCtrl player = go.AddComponent<PlayerCtrl> ();
		player.myAnim = go.AddComponent<Animator> ();
		go.AddComponent<AudioSource> ();
		go.AddComponent<Detection> ();
		// Hands punch and feet kick, because Melee sets exactly one of the two flags from kick.
		player.RightHandCollider = Melee ("RightHand", go, false).GetComponent<SphereCollider> ();
		player.LeftHandCollider = Melee ("LeftHand", go, false).GetComponent<SphereCollider> ();
		player.RightFootCollider = Melee ("RightFoot", go, true).GetComponent<SphereCollider> ();
		player.LeftFootCollider = Melee ("LeftFoot", go, true).GetComponent<SphereCollider> ();
		GunCS gun = Add<GunCS> ("Gun", go);
		GameObject bat = Obj ("Bat", gun.gameObject);
		player.BatCollider = bat.AddComponent<CapsuleCollider> ();
		DamageEffectManager batDamage = Wire (bat.AddComponent<DamageEffectManager> ());
		// The bat's damage manager is flagged as both the player's and a bat, while the enemy's
		// bat sets only isBat.
		batDamage.isPalyer = batDamage.isBat = true;
		// Same weapon order as the enemy's gun: bat, pistol, rifle.
		gun.Weapons = new GameObject[] { bat, Obj ("Pistol", gun.gameObject), Obj ("Rifle", gun.gameObject) };
		gun.bomb = BombPrefab ();
		player.gun = gun;
		GameObject aim = Obj ("AutoAim", go);
		aim.AddComponent<SphereCollider> ().isTrigger = true;
		aim.AddComponent<AutoAim> ();
		// The ForEnemy-tagged child is linked to the player through PlayerDamager.
		GameObject target = Obj ("Target", go, "ForEnemy");
		target.AddComponent<CapsuleCollider> ();
		target.AddComponent<PlayerDamager> ().Player = player;
		player.defaultPose = Obj ("CameraPose", go).transform;
		player.firingPose = Obj ("FiringPose", go).transform;
		// The firing pose is local to the fighter: half a unit right, 1.6 up and 1.5 behind.
		player.firingPose.localPosition = new Vector3 (0.5f, 1.6f, -1.5f);
		player.UpperBoneWeaponary = Obj ("UpperSpine", go);
		// Unlike the enemy, the fighter carries its health bar on its own root object.
		EnemyLocator bar = go.AddComponent<EnemyLocator> ();
		bar.BarRoot = Obj ("HealthBar", go);
		bar.Bar = Add<Image> ("Bar", bar.BarRoot);
		return EngineHost.Prefab (go);
	}

	static GameObject Melee (string name, GameObject parent, bool kick)
	{
		GameObject go = Obj (name, parent);
		go.AddComponent<SphereCollider> ();
		DamageEffectManager damage = Wire (go.AddComponent<DamageEffectManager> ());
		damage.isPalyer = true;
		damage.isMelee_Kick = kick;
		damage.isMelee_Punch = !kick;
		return go;
	}

	static GameObject BombPrefab ()
	{
		GameObject go = Obj ("Bomb");
		go.AddComponent<SphereCollider> ().isTrigger = true;
		go.AddComponent<Rigidbody> ();
		go.AddComponent<AudioSource> ();
		BombForce bomb = go.AddComponent<BombForce> ();
		// The explosion becomes its own prefab before Wire, so Wire leaves Effect as set.
		bomb.Effect = EngineHost.Prefab (Obj ("Explosion"));
		Wire (bomb);
		return EngineHost.Prefab (go);
	}

	/// <summary>The player's controls: PlayerInputCtrl with its joystick, camera, drag surface and UI.</summary>
	static PlayerInputCtrl Controls (GameObject parent, GameObject canvas, string cameraTag = null)
	{
		PlayerInputCtrl input = Obj ("PlayerInput", parent).AddComponent<PlayerInputCtrl> ();
		input.walkThreshold = 0.1f;
		input.runThreshold = 0.6f;
		input.MyPlayerObj = FighterPrefab ();
		// All control UI starts inactive under AllUI, with the fighter and vehicle groups beneath
		// it.
		input.AllUI = Inactive (Obj ("FighterControls", canvas));
		input.FighterUI = Obj ("FighterUI", input.AllUI);
		input.VehicleUI = Obj ("VehicleUI", input.AllUI);
		// The children named Joystick, BombButton, ChangeMode and DragArea are the names the
		// tutorial steps look up.
		input.JoyStick = Add<ETCJoystick> ("Joystick", input.FighterUI);
		input.bombButton = Inactive (Obj ("BombButton", input.FighterUI));
		input.ChangeModeBtn = Obj ("ChangeMode", input.FighterUI);
		// Index 0 is melee and starts active, while index 1, combat, starts hidden.
		input.Modes = new GameObject[] { Obj ("MeleeMode", input.ChangeModeBtn), Inactive (Obj ("CombatMode", input.ChangeModeBtn)) };
		input.CarPickButton = Inactive (Obj ("CarPick", input.FighterUI));
		// The please-wait panel is built visible, at alpha 1.
		input.CGPleasewait = Panel ("PleaseWait", canvas).GetComponent<CanvasGroup> ();
		Label ("Message", input.CGPleasewait.gameObject, "Please wait");
		// The spawn point is made under parent; Gameplay then moves it onto the vehicle.
		input.SpawnPoint = Obj ("VehicleSpawnPoint", parent).AddComponent<PlayerVehicleSpawnPoint> ();
		input.Dragger = Add<DragHandeler> ("DragArea", input.FighterUI);
		input.Dragger.gameObject.AddComponent<Image> ();
		// cameraTag may be null, in which case Build leaves the tag unset.
		input.FighterCamera = Camera ("FighterCamera", parent, cameraTag);
		CameraHandler follow = input.FighterCamera.gameObject.AddComponent<CameraHandler> ();
		follow.cameraTransform = input.FighterCamera.transform;
		// The follow camera finds its target by the fighter's tag, with distance 4 and height 2.
		follow.camTargetTag = "FighterPlayer";
		follow.followDistance = 4;
		follow.followHeight = 2;
		return input;
	}

	// ------------------------------------------------------------------ main menu

	static readonly string[] MenuNames = { "MainMenu", "MissionSelection", "Tasks", "GunStore", "PlayerStore", "InventorySelection", "MoreGames", "GameStore", "Settings" };

	static void MainMenu ()
	{
		GameObject popup = PopupPrefab ();
		GameObject loading = LoadingPrefab ();
		Services (popup);
		// The inventory object is built in this scene too, though the returned component is not
		// needed here.
		Inventory ();

		// The main camera carries the menu music, which is later handed to the first and last
		// clips.
		Camera mainCamera = Camera ("Main Camera", null, "MainCamera");
		AudioSource music = mainCamera.gameObject.AddComponent<AudioSource> ();

		GameObject canvas = Obj ("Canvas");
		canvas.AddComponent<Canvas> ();
		GameController gc = canvas.AddComponent<GameController> ();
		GameObject header = Obj ("Header", canvas);
		gc.CashEffect = Add<ParticleSystem> ("CashEffect", header);
		gc.GoldEffect = Add<ParticleSystem> ("GoldEffect", header);
		Dictionary<string, GameObject> menus = new Dictionary<string, GameObject> ();
		foreach (string name in MenuNames)
			menus [name] = Panel (name, canvas);
		// Menues holds all nine panels, taken from the dictionary's values.
		gc.Menues = new List<GameObject> (menus.Values).ToArray ();
		// The two task panels are children of the Tasks menu.
		gc.Tasks = new GameObject[] { Panel ("DailyTasks", menus ["Tasks"]), Panel ("Achievements", menus ["Tasks"]) };
		gc.popup = popup;
		gc.FreeCash = FreeCashPrefab ();
		gc.ChristmasOffer = OfferPrefab ();
		gc.GameUp = ResultsPrefab ("GameUp");
		gc.GameOver = ResultsPrefab ("GameOver");
		// As in the gameplay HUD, each name must be a public field of GameController.
		foreach (string name in new string[] { "lvlTxt", "xpText", "goldTxt", "cashTxt", "scoreTxt", "callback" })
			typeof(GameController).GetField (name).SetValue (gc, Label (name, header));
		gc.xpBar = Add<Image> ("xpBar", header);
		gc.energyBar = Add<Image> ("energyBar", header);

		// The control room behind the menu, the practice that replaces it, and the practice tutorial.
		ControlRoomMain room = Obj ("ControlRoom").AddComponent<ControlRoomMain> ();
		room.MainMenuVie = mainCamera;
		room.ControlRoomCameraT = Camera ("ControlRoomCamera", room.gameObject).transform;
		// View1 stays at the origin and View2 is placed at (4,2,-3).
		room.PointsOfView = new Transform[] { Obj ("View1", room.gameObject).transform, Obj ("View2", room.gameObject).transform };
		room.PointsOfView [1].position = new Vector3 (4, 2, -3);
		room.duration_Cam = 4;
		// Two screens, each with a renderer and a text mesh on one object, three materials in
		// RandomMats and two commands, starting on an Off material.
		room.Screens = new LED_SET[2];
		for (int i = 0; i < 2; i++) {
			GameObject screen = Obj ("Screen" + (i + 1), room.gameObject);
			room.Screens [i] = new LED_SET {
				MeshR = screen.AddComponent<MeshRenderer> (), TextM = screen.AddComponent<TextMesh> (),
				RandomMats = new Material[] { new Material ("Map"), new Material ("Cameras"), new Material ("Files") },
				Comands = new string[] { "TRACKING TARGET", "ACCESS GRANTED" }, duration = 3
			};
			room.Screens [i].MeshR.sharedMaterials = new Material[] { new Material ("Off") };
		}

		GameObject practice = Inactive (Obj ("Practice"));
		PracticeMode mode = practice.AddComponent<PracticeMode> ();
		mode.cControlroom = room;
		// The practice passes itself as both parent and canvas. Its controls therefore live under
		// the practice object rather than the menu canvas, and its camera gets no tag.
		mode.PlayerInputCTRL = Controls (practice, practice);
		// Wire runs after both assignments, filling only the rest.
		Wire (mode);

		// The story board is built before the practice tutorial, whose last step activates it.
		GameObject story = StoryBoard (canvas, mainCamera, music, loading, room.gameObject);
		PracticeTutorial (canvas, practice, story, mode.PlayerInputCTRL);

		GameObject missions = menus ["MissionSelection"];
		missions.AddComponent<AudioSource> ();
		UIManager ui = missions.AddComponent<UIManager> ();
		List<string> guns = new List<string> (SniperGuns);
		guns.AddRange (RifleGuns);
		ui.GunSprites = Sprites (guns.ToArray ());
		ui.LoadingObj = loading;
		ui.StoryBoard = story;
		ui.AllEffects = new UIManager.MissionsEffects[3];
		string[] series = { "Primary", "Daily", "Support" };
		// One effect entry per mission series, each button with Selector and Rounder images
		// carrying TweenRotation.
		for (int i = 0; i < 3; i++) {
			GameObject button = Obj (series [i], missions);
			ui.AllEffects [i] = new UIManager.MissionsEffects { name = series [i], Selector = Add<Image> ("Selector", button).gameObject, Rounder = Add<Image> ("Rounder", button).gameObject };
			ui.AllEffects [i].Selector.AddComponent<TweenRotation> ();
			ui.AllEffects [i].Rounder.AddComponent<TweenRotation> ();
		}
		Wire (ui);

		GameObject store = menus ["GunStore"];
		store.AddComponent<AudioSource> ();
		GunStore gs = store.AddComponent<GunStore> ();
		gs.SniperSprites = Sprites (SniperGuns);
		gs.RifleSprites = Sprites (RifleGuns);
		// The buy button gets an Image as well.
		gs.buyBtn = Add<Button> ("buyBtn", store);
		gs.buyBtn.gameObject.AddComponent<Image> ();
		Wire (gs);

		TutorialManager tm = Obj ("TutorialManager", canvas).AddComponent<TutorialManager> ();
		// Two labels serve as the tutorial's steps, in order.
		tm.Steps = new GameObject[] { Label ("PlayFirstMission", tm.gameObject, "Play your first mission").gameObject, Label ("CollectReward", tm.gameObject, "Collect your reward").gameObject };
		UIEffects effects = Obj ("UIEffects", canvas).AddComponent<UIEffects> ();
		// The energy effect starts inactive and is the only entry in Effects.
		GameObject energy = Inactive (Obj ("energy", effects.gameObject));
		energy.AddComponent<ParticleSystem> ();
		effects.Effects = new GameObject[] { energy };

		Decorations (canvas);
		TouchSamples ();
	}

	static GameObject FreeCashPrefab ()
	{
		PopUp panel = Wire (UIPrefab<PopUp> ("FreeCash"));
		// Title and Message are written after Wire, the only step here that can fill them.
		panel.Title.text = "Free Cash";
		panel.Message.text = "Watch a video to earn free cash";
		return EngineHost.Prefab (panel.gameObject);
	}

	static GameObject OfferPrefab ()
	{
		return EngineHost.Prefab (Wire (UIPrefab<ChristmasOffers> ("SpecialOffer")).gameObject);
	}

	/// <summary>The results panel; the lose panel is the same panel with a GameOver beside it.</summary>
	static GameObject ResultsPrefab (string name)
	{
		GameUp results = UIPrefab<GameUp> (name);
		GameObject go = results.gameObject;
		// The message box starts inactive and is wired on its own.
		results.messageBox = Inactive (Obj ("MessageBox", go));
		Wire (results.messageBox.AddComponent<MessageBoxZalrotro> ());
		results.LvLParticles = Add<ParticleSystem> ("LvLParticles", go);
		Wire (results);
		// Both results panels are built the same way; only GameOver gets the extra GameOver
		// component, added after Wire.
		if (name == "GameOver")
			go.AddComponent<GameOver> ();
		return EngineHost.Prefab (go);
	}

	/// <summary>The cut-scene chain: each clip hands on to the next, the last loads the first mission.</summary>
	static GameObject StoryBoard (GameObject canvas, Camera mainCamera, AudioSource music, GameObject loading, GameObject room)
	{
		// The board starts inactive, and within it only the first clip is switched on, so
		// activating the board starts the chain at SecurityRoomCam_01.
		GameObject board = Inactive (Obj ("StoryBoard"));
		// One fader, built clear on the canvas, is shared by all four clips.
		CanvasGroup fader = Panel ("Fader", canvas, false).GetComponent<CanvasGroup> ();

		// Clips are built from last to first so each NextStep can point at an object that already
		// exists. The chain runs SecurityRoomCam_01, SecurityRoomCam_02, ClubAttack_Cam_01,
		// LastAction_Cam_01.
		LastAction_Cam_01 last = Clip<LastAction_Cam_01> ("LastAction_Cam_01", board);
		last.fader = fader;
		last.MainCameraUI = mainCamera;
		last.MainAudioSource = music;
		last.LoadingObj = loading;
		last._parentObj = board;
		last._ControllRoom = room;
		last._ParentOfLoading = canvas;
		last.AgentAnim = Add<Animator> ("Agent", last.gameObject);
		last.EnmyAnim = Add<Animator> ("Enemy", last.gameObject);
		Wire (last);

		ClubAttack_Cam_01 club = Clip<ClubAttack_Cam_01> ("ClubAttack_Cam_01", board);
		club.fader = fader;
		club.NextStep = last.gameObject;
		Wire (club);
		// Each clip's DeactiveObj names the clip before it, and the last clip also lists the
		// control room.
		last.DeactiveObj = new GameObject[] { room, club.gameObject };

		SecurityRoomCam_02 second = Clip<SecurityRoomCam_02> ("SecurityRoomCam_02", board);
		second.fader = fader;
		second.NextStep = club.gameObject;
		Wire (second);
		club.DeactiveObj = new GameObject[] { second.gameObject };

		SecurityRoomCam_01 first = Clip<SecurityRoomCam_01> ("SecurityRoomCam_01", board);
		first.gameObject.SetActive (true);
		first.fader = fader;
		first.MainCameraUI = mainCamera;
		first.MainAudioSource = music;
		first.NextStep = second.gameObject;
		second.DeactiveObj = new GameObject[] { first.gameObject };
		first.AngryAgentAnim = Add<Animator> ("AngryAgent", first.gameObject);
		Wire (first);
		// LED_1 to LED_3 and EnmyAtack come from Wire, so they are switched after it: all off,
		// then LED_1 back on.
		foreach (GameObject led in new GameObject[] { first.LED_1, first.LED_2, first.LED_3, first.EnmyAtack })
			led.SetActive (false);
		first.LED_1.SetActive (true);
		first.ChairPos.transform.position = new Vector3 (1, 0, 1);
		return board;
	}

	static T Clip<T> (string name, GameObject board) where T : MonoBehaviour
	{
		// Each clip is an inactive child of the board with a sound source and its own camera,
		// named after the clip plus Camera, and then the behaviour T.
		GameObject go = Inactive (Obj (name, board));
		go.AddComponent<AudioSource> ();
		Camera (name + "Camera", go);
		return go.AddComponent<T> ();
	}

	/// <summary>A tutorial whose steps move the fighter's controls, named in each step, under a highlight.</summary>
	static GamePlayTutorial Tutorial (string name, GameObject canvas, GameObject controls, string[,] steps)
	{
		GamePlayTutorial tutorial = Obj (name, canvas).AddComponent<GamePlayTutorial> ();
		tutorial.speedOfTime = 0.1f;
		tutorial.UI = Inactive (Obj ("TutorialUI", tutorial.gameObject));
		tutorial.TitleOfStep = Label ("Title", tutorial.UI);
		tutorial.DescriptionOfStep = Label ("Description", tutorial.UI);
		tutorial.rewardPanel = Inactive (Obj ("TutorialReward", tutorial.gameObject));
		// ActionButtons defaults to empty, and PracticeTutorial replaces it.
		tutorial.ActionButtons = new GameObject[0];
		// One step per row of steps. Column 0 is the name, column 1 the description and column 2
		// the child of controls to highlight, and each step gets an inactive Highlight child under
		// the tutorial UI.
		tutorial.TutorialSteps = new UISteps[steps.GetLength (0)];
		for (int i = 0; i < tutorial.TutorialSteps.Length; i++)
			tutorial.TutorialSteps [i] = new UISteps {
				NameOfStep = steps [i, 0], Description = steps [i, 1],
				OrignalRefs = new UIobject { itsParent = controls, itSelf = controls.transform.Find (steps [i, 2]).gameObject },
				TutorialRefs = Inactive (Obj ("Highlight" + i, tutorial.UI)), ActiveObj = new GameObject[0], DisableObj = new GameObject[0]
			};
		return tutorial;
	}

	/// <summary>The practice tutorial: it starts the practice, and its last step the cut-scenes.</summary>
	static void PracticeTutorial (GameObject canvas, GameObject practice, GameObject story, PlayerInputCtrl input)
	{
		// The three action buttons must exist under FighterUI before Tutorial runs, because steps
		// 1 to 3 find them by name.
		GameObject[] buttons = { Obj ("Punch", input.FighterUI), Obj ("Kick", input.FighterUI), Obj ("Evade", input.FighterUI) };
		GamePlayTutorial tutorial = Tutorial ("PracticeTutorial", canvas, input.FighterUI, new string[,] {
			{ "Practice", "Use the stick to walk and run.", "Joystick" },
			{ "Punch", "Hold punch to hit the enemy in front of you.", "Punch" },
			{ "Kick", "Hold kick for a stronger blow.", "Kick" },
			{ "Evade", "Evade while you run to dodge a blow.", "Evade" },
			{ "Weapons", "Switch weapons and change to combat mode.", "ChangeMode" },
			{ "Mission", "Your first mission is waiting.", "DragArea" },
		});
		tutorial.ActionButtons = buttons;
		// Indices follow the rows above: step 0 switches the practice on, and step 5 switches it
		// off and activates the story board.
		tutorial.TutorialSteps [0].ActiveObj = new GameObject[] { practice };
		tutorial.TutorialSteps [5].ActiveObj = new GameObject[] { story };
		tutorial.TutorialSteps [5].DisableObj = new GameObject[] { practice };
	}

	/// <summary>The slideshow and the light colours of the menu.</summary>
	static void Decorations (GameObject canvas)
	{
		GameObject slides = Obj ("SlideShow", canvas);
		slides.AddComponent<CanvasGroup> ();
		// The slideshow shows Slide1 first, the same sprite that opens its collection.
		slides.AddComponent<Image> ().sprite = new Sprite ("Slide1");
		slides.AddComponent<ImageChanger> ().ImagesCollections = Sprites ("Slide1", "Slide2", "Slide3");
		LightingEffects lights = Obj ("Lights").AddComponent<LightingEffects> ();
		lights.colors = new Color[] { Color.red, Color.yellow, Color.cyan };
		lights.mat = new Material ("LightMaterial");
	}

	/// <summary>The touch samples: cubes to pick, extra pick cameras, pickable layers and finger markers.</summary>
	static void TouchSamples ()
	{
		GameObject samples = Obj ("TouchSamples");
		samples.AddComponent<CubeSelect> ();
		foreach (string side in new string[] { "Left", "Right" })
			Obj ("Cube", Obj (side, samples)).AddComponent<MeshRenderer> ().sharedMaterials = new Material[] { new Material ("CubeMaterial") };
		MultiCameraUI cameras = samples.AddComponent<MultiCameraUI> ();
		// Two more cameras, each with its own AudioListener, as Build gives every camera.
		cameras.cam2 = Camera ("Camera2", samples);
		cameras.cam3 = Camera ("Camera3", samples);
		samples.AddComponent<MultiLayerUI> ();
		MutliFingersScreenTouch fingers = samples.AddComponent<MutliFingersScreenTouch> ();
		GameObject marker = Obj ("FingerMarker");
		marker.AddComponent<FingerTouch> ();
		// The finger marker is built at the top level and kept as the prefab the touch sample is
		// given.
		fingers.touchGameObject = EngineHost.Prefab (marker);
	}
}
