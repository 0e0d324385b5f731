/*
 * Builds the gymnasium gameplay scene: the player's controls and fighter, a parked vehicle, the
 * GamePlayController with its HUD, one mission with fifteen generated levels, inventory grids, a
 * tutorial, and the intro, end camera, doors, crowd and map. Several steps depend on order.
 * Controls must run before the vehicle takes its spawn point and before Tutorial looks up control
 * children by name. Each Wire call comes after the explicit assignments, so it fills only what is
 * still empty. The enemy prefab is made once and handed to every level.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	static readonly string[] Drops = { "Cash", "Key", "Code", "Laptop", "File" };

	static void Gameplay ()
	{
		GameObject loading = LoadingPrefab ();
		InventorySystem inventory = Inventory ();
		GameObject canvas = Obj ("Canvas");
		canvas.AddComponent<Canvas> ();

		// The fighter camera is tagged MainCamera here, while the practice in the menu passes no
		// tag.
		PlayerInputCtrl input = Controls (Obj ("Player"), canvas, "MainCamera");
		// The parked vehicle: the fighter gets in at its car picker and out at its spawn point.
		GameObject vehicle = Obj ("Vehicle", (Transform)null, "VehiclePlayer");
		vehicle.transform.position = new Vector3 (-4, 0, 2);
		// The spawn point, made under Player by Controls, moves onto the vehicle. With the vehicle
		// at (-4,0,2), its local (2,0,0) puts it at (-2,0,2) in the world, one unit from the car
		// picker trigger at (-2,0,3).
		input.SpawnPoint.transform.SetParent (vehicle.transform, false);
		input.SpawnPoint.transform.localPosition = new Vector3 (2, 0, 0);
		Trigger (Obj ("CarPicker", vehicle, "CarPicker"), new Vector3 (-2, 0, 3));
		// The gymnasium starts inactive, and so does every mission and level object built under
		// it.
		GameObject gym = Inactive (Obj ("Gymnasium"));
		GameObject drops = Obj ("Drops");

		GamePlayController gpc = Obj ("GamePlay").AddComponent<GamePlayController> ();
		gpc.gameObject.AddComponent<AudioSource> ();
		gpc.LoadingObj = loading;
		gpc.CanvasObj = canvas;
		gpc.PlayerCameraGamePlay = input.FighterCamera;
		GameObject hud = Obj ("HUD", canvas);
		// Each name must be a public field of GamePlayController, because GetField returns null
		// otherwise and SetValue then fails.
		foreach (string name in new string[] { "targetTxt", "GameTimerTxt", "cashTxt", "scoreTxt", "targetText" })
			typeof(GamePlayController).GetField (name).SetValue (gpc, Label (name, hud));
		gpc.TimeBar = Add<Image> ("TimeBar", hud);
		gpc.PlayerHealth = Add<Image> ("PlayerHealth", hud);
		gpc.ReloadingGunIndications = Inactive (Obj ("Reloading", hud));
		gpc.pauseMenu = Inactive (Obj ("PauseMenu", canvas));
		gpc.Notify = Obj ("Notify", canvas);
		gpc.notifyTitleTxt = Label ("Title", gpc.Notify);
		gpc.notifyMessageTxt = Label ("Message", gpc.Notify);
		gpc.ObjectivePanel = Inactive (Obj ("ObjectivePanel", canvas));
		gpc.titleObjective = Label ("Title", gpc.ObjectivePanel);
		gpc.messageObjetive = Label ("Message", gpc.ObjectivePanel);
		gpc.blacky = Add<Image> ("Blacky", canvas);
		gpc.Musics = Add<AudioSource> ("Music", gpc.gameObject);
		gpc.audioPlayer = Add<AudioSource> ("Voice", gpc.gameObject);
		gpc.LastActionOdSeason = SeasonEnding (loading);
		// Wire runs last so it only gives children to the fields not assigned above.
		Wire (gpc);

		CollectionsDropOuts collections = Obj ("Collections", canvas).AddComponent<CollectionsDropOuts> ();
		collections.Anim = collections.gameObject.AddComponent<Animator> ();
		Wire (collections);

		GameObject enemy = EnemyPrefab ();
		MissionHandler missions = Obj ("MissionHandler").AddComponent<MissionHandler> ();
		// Levels is sized for the loop below, which fills index n - 1 for each level n from 1 to
		// 15.
		Mission mission = new Mission { Name = "Gymnasium", MissionGame = gym, ActiveObjects = Obj ("MissionObjects", gym), DeactiveObjects = Obj ("MissionHidden", gym), Levels = new Level[15] };
		for (int n = 1; n <= 15; n++)
			mission.Levels [n - 1] = LevelOf (n, gym, enemy);
		missions.Missions = new Mission[] { mission };
		// The tutorial level is level 1's own object.
		missions.TutorialLevel = mission.Levels [0].LevelGame;

		GameObject grids = Obj ("Inventory", canvas);
		// These strings are the same categories as the entries Inventory creates.
		foreach (string category in new string[] { "BaseBall Bat", "Handgun Pistol", "Assault Rifle" })
			InventoryPanel (category, grids, inventory);
		// The third column of each row names a child of FighterUI made by Controls. Tutorial finds
		// it with Transform.Find, so a name with no such child would throw.
		Tutorial ("GameplayTutorial", canvas, input.FighterUI, new string[,] {
			{ "Move", "Use the stick to move to the gang.", "Joystick" },
			{ "Look", "Drag to look around.", "DragArea" },
			{ "Weapons", "Change to combat mode to draw your weapon.", "ChangeMode" },
			{ "Fight", "Hit the gangsters until they drop.", "Joystick" },
			{ "Bomb", "After five hits the bomb is ready.", "BombButton" },
			{ "Escape", "Reach the marked point to finish.", "DragArea" },
		});
		LevelIntro (canvas, input.FighterCamera);
		EndCamera ();
		Doors ();
		Crowd ();
		Hud (canvas, input.FighterCamera);
	}

	/// <summary>Level n of the Gymnasium mission: its time, gangster groups and their drops, end and drop points.</summary>
	static Level LevelOf (int n, GameObject gym, GameObject enemy)
	{
		GameObject go = Inactive (Obj ("Level" + n, gym));
		LevelProperties level = go.AddComponent<LevelProperties> ();
		// Time grows by 30 per level: level 1 gets 180 and level 15 gets 600.
		level.LevelTime = 150 + 30 * n;
		level.spawnRadius = 8;
		level.Fighter_Enemy_Prefab = enemy;
		level.StartingControls = LevelProperties.MyTypeOfPlayer.Fighter;
		level.spawnPointForPlayerFighter = Obj ("PlayerSpawn", go).transform;
		level.Endpoint = Trigger (Obj ("EndPoint", go, "EndPoint"), new Vector3 (0, 0, 30));
		string[] use = { "OpenDoor", "OpenCode", "OpenLaptop", "OpenFile" };
		// The use point's tag changes every two levels. n / 2 % 4 gives 0 for level 1 (OpenDoor),
		// 1 for levels 2 and 3 (OpenCode), 2 for 4 and 5, 3 for 6 and 7, and 0 again at level 8.
		level.DropUsePoint = Trigger (Obj ("DropPoint", go, use [(n / 2) % 4]), new Vector3 (5, 0, 30));
		Obj ("Spawner", go).AddComponent<NavMeshAgent> ().transform.position = new Vector3 (0, 0, 12);
		var groups = new System.Collections.Generic.List<LevelProperties.EnemyFighters> ();
		// Group sizes grow with n through integer division. Thugs number 2 at level 1, then 1 + n
		// / 3, so 1 at level 2 and 6 at level 15. Shooters join from level 2 and are alerted past
		// level 5, brawlers join from 4 and gunners from 7.
		groups.Add (Group ("Thug", LevelProperties.EnemyFighters.EnemyType.Bat, "Cash", n == 1 ? 2 : 1 + n / 3, false));
		if (n > 1)
			groups.Add (Group ("Shooter", LevelProperties.EnemyFighters.EnemyType.Pistol, "Cash", n / 2, n > 5));
		if (n > 3)
			groups.Add (Group ("Brawler", LevelProperties.EnemyFighters.EnemyType.Normal, "Cash", n / 4, false));
		if (n > 6)
			groups.Add (Group ("Gunner", LevelProperties.EnemyFighters.EnemyType.Rifle, "Cash", n / 5, true));
		// Even levels add one alerted chief whose drop is Drops[1 + n / 2 % 4]. The offset of one
		// skips Cash, so the drop pairs with the use point's tag: level 2 gives Code beside
		// OpenCode, and level 8 gives Key beside OpenDoor.
		if (n % 2 == 0) {
			groups.Add (Group ("Chief", LevelProperties.EnemyFighters.EnemyType.Pistol, Drops [1 + (n / 2) % 4], 1, true));
			level.isDropThings = true;
		}
		level.FighterEnemies = groups.ToArray ();
		// Empty arrays rather than null for the lists this level does not use.
		level.Actives = new GameObject[0];
		level.Deactives = new GameObject[0];
		level.DoorManager = new LevelProperties.Door { LockDoors = new DoorSystem[0], UnlockDoors = new DoorSystem[0] };
		level.ObjectiveMessage = "Take down the gang and reach the marked point.";
		// The Level entry wraps the inactive level object along with two more children of it for
		// active and hidden objects.
		return new Level { Name = "Level" + n, LevelGame = go, ActiveObjects = Obj ("LevelObjects", go), DeactiveObjects = Obj ("LevelHidden", go) };
	}

	static LevelProperties.EnemyFighters Group (string name, LevelProperties.EnemyFighters.EnemyType type, string drop, int count, bool alerted)
	{
		// Enum.Parse takes the drop by member name, so each string passed in must exactly name a
		// DropOuts member or it throws.
		return new LevelProperties.EnemyFighters { Name = name, EnemyFighterType = type, Count = count, isAlerted = alerted, DropThing = (LevelProperties.EnemyFighters.DropOuts)System.Enum.Parse (typeof(LevelProperties.EnemyFighters.DropOuts), drop) };
	}

	static GameObject Trigger (GameObject go, Vector3 position)
	{
		go.AddComponent<BoxCollider> ().isTrigger = true;
		// Sets the world position rather than a local one, so the parent's place does not shift
		// the trigger. The object is returned for chaining.
		go.transform.position = position;
		return go;
	}

	/// <summary>A gangster: the health bar at the root, the body with its AI, weapons, bat and door sense.</summary>
	static GameObject EnemyPrefab ()
	{
		GameObject root = Obj ("Enemy");
		root.AddComponent<AudioSource> ();
		// The root carries the sound and the health bar. The body under it carries the Enemy tag,
		// the physics and the AI.
		EnemyLocator bar = root.AddComponent<EnemyLocator> ();
		bar.BarRoot = Obj ("HealthBar", root);
		bar.Bar = Add<Image> ("Bar", bar.BarRoot);
		GameObject body = Obj ("Gangster", root, "Enemy");
		body.AddComponent<BoxCollider> ();
		body.AddComponent<Rigidbody> ();
		body.AddComponent<AudioSource> ();
		Gangster gangster = body.AddComponent<Gangster> ();
		gangster.Anim = body.AddComponent<Animator> ();
		gangster.Agent = body.AddComponent<NavMeshAgent> ();
		gangster.MainBody = Obj ("Body", body).transform;
		gangster.Skin = Add<SkinnedMeshRenderer> ("Skin", body);
		gangster.Skin.sharedMaterials = new Material[] { new Material ("Uniform") };
		gangster.Gun = Add<GunCS> ("Gun", body);
		GameObject bat = Obj ("Bat", gangster.Gun.gameObject);
		gangster.BatCollider = bat.AddComponent<CapsuleCollider> ();
		// Wire returns the component, so the bat flag is set on the wired damage manager in one
		// expression.
		Wire (bat.AddComponent<DamageEffectManager> ()).isBat = true;
		// Weapons are ordered bat, pistol, rifle, the same order the fighter's gun uses.
		gangster.Gun.Weapons = new GameObject[] { bat, Obj ("Pistol", gangster.Gun.gameObject), Obj ("Rifle", gangster.Gun.gameObject) };
		// One drop prefab per Drops entry, in the same order.
		gangster.DropOuts = System.Array.ConvertAll (Drops, DropPrefab);
		GameObject sense = Obj ("Detection", body);
		sense.AddComponent<SphereCollider> ().isTrigger = true;
		// The detection trigger is linked back to this gangster.
		sense.AddComponent<EnemyDetections> ().controller = gangster;
		Wire (gangster);
		// the targets are found by tag at run time, not given children of their own
		gangster.PlayerTarget = gangster.CurrTargetObj = gangster.PlayerTargetVehicle = null;
		return EngineHost.Prefab (root);
	}

	static GameObject DropPrefab (string drop)
	{
		GameObject go = Obj (drop);
		go.AddComponent<SphereCollider> ().isTrigger = true;
		// Same rule as Group: the name must match a Things.DropOuts member.
		go.AddComponent<Things> ().DropThing = (Things.DropOuts)System.Enum.Parse (typeof(Things.DropOuts), drop);
		return EngineHost.Prefab (go);
	}

	static GameObject SeasonEnding (GameObject loading)
	{
		// The ending object starts inactive, and its fader panel is built at alpha 0, so it starts
		// clear.
		GameObject go = Inactive (Obj ("SeasonEnding"));
		go.AddComponent<AudioSource> ();
		EndingAnimation ending = go.AddComponent<EndingAnimation> ();
		ending.LoadingObj = loading;
		ending.fader = Panel ("Fader", go, false).GetComponent<CanvasGroup> ();
		ending.CanvasObj = Obj ("EndingCanvas", go);
		ending.CanvasObj.AddComponent<Canvas> ();
		ending.Hostage = Add<Animator> ("Hostage", go);
		ending.Enemy = Add<Animator> ("Enemy", go);
		ending.Officer = Add<Animator> ("Officer", go);
		Wire (ending);
		return go;
	}

	/// <summary>One inventory grid: its items are drawn from the InventorySystem at start.</summary>
	static void InventoryPanel (string category, GameObject grids, InventorySystem inventory)
	{
		GameObject panel = Obj (category, grids);
		GamePlayInventory grid = panel.AddComponent<GamePlayInventory> ();
		// With a 400 by 300 panel, two columns of 200 by 100 items fill its width exactly.
		panel.AddComponent<RectTransform> ().sizeDelta = new Vector2 (400, 300);
		grid.InvSystem = inventory;
		grid.CategoryType = category;
		grid.columnCount = 2;
		grid.ParentObj = Obj ("Grid", panel).transform;
		grid.TGLgroup = panel.AddComponent<ToggleGroup> ();
		// The item template is built at the top level and kept as the grid's prefab. Its icon
		// sprite is named after the category.
		GameObject item = Obj ("Item");
		item.AddComponent<RectTransform> ().sizeDelta = new Vector2 (200, 100);
		item.AddComponent<Toggle> ();
		InventoryItem entry = item.AddComponent<InventoryItem> ();
		entry.ItemName = Label ("Name", item);
		entry.Icon = Add<Image> ("Icon", item);
		entry.Icon.sprite = new Sprite (category);
		grid.Prefab = EngineHost.Prefab (item);
		// Wire follows, filling only what is still empty.
		Wire (grid);
	}

	/// <summary>The level intro: a stand-in player and camera placed per level while the clip plays.</summary>
	static void LevelIntro (GameObject canvas, Camera fighterCamera)
	{
		LevelAnimationController intro = Obj ("LevelIntro").AddComponent<LevelAnimationController> ();
		intro.mainPlayerCamera = fighterCamera;
		intro.AnimSet = Obj ("AnimSet", intro.gameObject);
		intro.PlayerAnim = Add<Animator> ("AnimPlayer", intro.AnimSet);
		intro.PlayerAnimCamera = Camera ("AnimCamera", intro.AnimSet).transform;
		intro.ScreenBlock = Add<Image> ("ScreenBlock", canvas);
		// A fully transparent black block that ignores raycasts, so it takes no touches while
		// clear.
		intro.ScreenBlock.raycastTarget = false;
		intro.ScreenBlock.color = new Color (0, 0, 0, 0);
		intro.animBar = Add<Image> ("IntroBar", canvas);
		// One entry per level, 15 in all, with 1-based names: index 0 holds Anim_Level_1,
		// PlayerPoint1 and CameraPoint1.
		intro.AnimSystem = new AnimControls[15];
		for (int i = 0; i < 15; i++)
			intro.AnimSystem [i] = new AnimControls { LevelObj = Obj ("Anim_Level_" + (i + 1), intro.AnimSet), PlayerPoints = Obj ("PlayerPoint" + (i + 1), intro.AnimSet).transform, CameraPoints = Obj ("CameraPoint" + (i + 1), intro.AnimSet).transform };
	}

	static void EndCamera ()
	{
		ActionCameraOnEnd action = Obj ("ActionCamera").AddComponent<ActionCameraOnEnd> ();
		// The end camera starts inactive. Its two points mirror each other at x = 3 and x = -3,
		// two units up.
		action.ActionCamera = Inactive (Camera ("EndCamera", action.gameObject).gameObject);
		action.points = new Transform[] { Obj ("EndPoint1", action.gameObject).transform, Obj ("EndPoint2", action.gameObject).transform };
		action.points [0].position = new Vector3 (3, 2, 3);
		action.points [1].position = new Vector3 (-3, 2, 3);
		action.target = Obj ("EndTarget", action.gameObject).transform;
	}

	static void Doors ()
	{
		GameObject doors = Obj ("Doors");
		// Two doors at the same spot, (0,0,6), that differ only in Lock.
		foreach (string name in new string[] { "Door", "LockedDoor" }) {
			GameObject go = Obj (name, doors);
			go.transform.position = new Vector3 (0, 0, 6);
			go.AddComponent<BoxCollider> ().isTrigger = true;
			go.AddComponent<Animator> ();
			go.AddComponent<AudioSource> ();
			DoorSystem door = Wire (go.AddComponent<DoorSystem> ());
			// centerPoint is a Transform field, which Wire above gives its own child, so this line
			// must come after Wire.
			door.centerPoint.position = new Vector3 (0, 0, 6);
			door.Lock = name == "LockedDoor";
			Obj ("Obstacle", go).AddComponent<NavMeshObstacle> ();
		}
	}

	/// <summary>The crowd of the gymnasium and a street fighter with its action points.</summary>
	static void Crowd ()
	{
		GameObject crowd = Obj ("Crowd");
		// Each crowd member is an Animator plus one behaviour. The loop dancer is the only one set
		// with isLoopDance rather than isRandomize.
		Obj ("Agent", crowd).AddComponent<Animator> ().gameObject.AddComponent<Agents> ().isRandomize = true;
		Obj ("CasinoEnemy", crowd).AddComponent<Animator> ().gameObject.AddComponent<CasinoEnemy> ().isRandomize = true;
		Obj ("Dancer", crowd).AddComponent<Animator> ().gameObject.AddComponent<Dancers> ().isRandomize = true;
		Obj ("LoopDancer", crowd).AddComponent<Animator> ().gameObject.AddComponent<Dancers> ().isLoopDance = true;
		GameObject street = Obj ("StreetFighter", crowd);
		street.AddComponent<Animator> ();
		StreetFighter fighter = street.AddComponent<StreetFighter> ();
		fighter.canGetPoints = true;
		// FighterPlayer is the tag FighterPrefab gives the player.
		fighter.TargetTag = "FighterPlayer";
		fighter.pointsCollection = Obj ("ActionPoints", crowd);
		// Three ActionPoint children, then a Marker child that carries no ActionPoint.
		for (int i = 1; i <= 3; i++)
			Obj ("Point" + i, fighter.pointsCollection).AddComponent<ActionPoint> ();
		Obj ("Marker", fighter.pointsCollection);
	}

	/// <summary>The minimap, the target arrow and an orbit camera.</summary>
	static void Hud (GameObject canvas, Camera fighterCamera)
	{
		GameObject map = Obj ("MiniMap", canvas);
		map.AddComponent<Image> ().sprite = new Sprite ("Map");
		map.AddComponent<InnerMap> ();
		MapCanvasController mini = map.AddComponent<MapCanvasController> ();
		Image arrow = Add<Image> ("Arrow", map);
		arrow.sprite = new Sprite ("Arrow");
		// The arrow image object also holds the map's MapArrow.
		mini.arrow = arrow.gameObject.AddComponent<MapArrow> ();
		GameObject pointer = Obj ("TargetIndicator", canvas);
		pointer.AddComponent<CanvasGroup> ();
		IndicatorTarget indicator = pointer.AddComponent<IndicatorTarget> ();
		indicator.myTransform = pointer.AddComponent<RectTransform> ();
		indicator.myPlayer = fighterCamera.transform;
		// The marker sits at (0,0,30), where each level's EndPoint trigger also stands. The orbit
		// camera below targets it.
		indicator.target = Obj ("ObjectiveMarker").transform;
		indicator.target.position = new Vector3 (0, 0, 30);
		Camera orbit = Camera ("OrbitCamera", null);
		orbit.gameObject.AddComponent<Rigidbody> ();
		orbit.gameObject.AddComponent<CameraCustomControls> ().target = indicator.target;
	}
}
