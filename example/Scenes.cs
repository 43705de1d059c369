// One builder a scene, in build order: the plainest contents that let the scripts' jobs run, with the
// fields set as a Unity scene would after deserialising (placeholder texts, blank clips and images).
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder only creates objects and sets fields; Engine.Load runs it with building set, then
/// awakens the behaviours on the objects that ended up active.
/// </summary>
static class Scenes
{
	public static void Register()
	{
		// Registration order gives the build indices: SplashScene 0, MainMenu 1, LevelSelection 2,
		// Gameplay 3, MM 4, CarSelection 5, Game 6, Main_Scene 7, Game_Play 8 and Game_Play_2 9. A
		// load by number therefore depends on this order.
		Engine.AddScene("SplashScene", SplashScene);
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("LevelSelection", LevelSelect);
		Engine.AddScene("Gameplay", Gameplay);
		Engine.AddScene("MM", MM);
		// A null builder makes the scene load with no objects of its own, and Engine.Load logs
		// that.
		Engine.AddScene("CarSelection", null);
		Engine.AddScene("Game", Game);
		Engine.AddScene("Main_Scene", null);
		// Both drift scenes are built by the same method, so they start identical.
		Engine.AddScene("Game_Play", DriftLevel);
		Engine.AddScene("Game_Play_2", DriftLevel);
	}

	/// <summary>
	/// A new GameObject joins Engine.objects at once. Passing false deactivates it before anything
	/// awakens, so its behaviours get no Awake until it is turned on.
	/// </summary>
	static GameObject Obj(string name, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Each call makes a separate object, named after the argument, that holds just its Transform
	/// and one T.
	/// </summary>
	static T Add<T>(string name, bool active = true) where T : Component, new()
	{
		return Obj(name, active).AddComponent<T>();
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static void SplashScene()
	{
		Add<SplashManager>("SplashManager");
		var sound = Add<SoundManager>("SoundManager");
		// This unassigned AudioSource is the first one on the object, so
		// GetComponent<AudioSource>() there returns it rather than BgSound.
		sound.gameObject.AddComponent<AudioSource>();
		sound.BgSound = sound.gameObject.AddComponent<AudioSource>();
		sound.ButtonClickedSound = Clip("ButtonClicked");
		sound.LevelCOmpleteSound = Clip("LevelComplete");
		sound.LevelFailSound = Clip("LevelFail");
		Add<AdsManager>("AdsManager");
		// SplashScene and MM both add a PluginManager. PluginManager's Awake keeps the first
		// instance across loads and destroys any later one, so loading MM after SplashScene leaves
		// the original.
		Plugins();
		Add<IAPManager>("IAPManager").nonConsumableProduct = new[] { "com.example.game.noads", "com.example.game.unlockall" };
	}

	static void Plugins()
	{
		var plugins = Add<PluginManager>("PluginManager");
		plugins.iosRateusAppId = "000000000";
		plugins.valvivanGalnonoUrl = "https://example.com/valvivan";
		plugins.quarevioAndroidMoreGamesUrl = "https://example.com/quarevio/android";
		plugins.solroniaGallanexUrl = "https://example.com/solronia";
		plugins.mitatorAndroidMoreGamesUrl = "https://example.com/mitator/android";
		plugins.rennoRenUrl = "https://example.com/rennoren";
		plugins.rennoRenAndroidMoreGamesUrl = "https://example.com/rennoren/android";
		plugins.garmerenUrl = "https://example.com/garmeren";
		plugins.garmerenAndroidMoreGamesUrl = "https://example.com/garmeren/android";
		plugins.melrofenUrl = "https://example.com/melrofen";
		plugins.melrofenAndroidMoreGamesUrl = "https://example.com/melrofen/android";
	}

	static void MainMenu()
	{
		// The loading image starts inactive on its own object, so showing it means activating that
		// object.
		Add<MainMenuManager>("MainMenuManager").LoadingImage = Add<Image>("LoadingImage", false);
		Add<GameCenterUserAuth>("GameCenterUserAuth").leaderBoardId = "playtime.leaderboard";
	}

	static void LevelSelect()
	{
		Add<LevelSelection>("LevelSelection").LoadingImage = Add<Image>("LoadingImage", false);
		// Ten buttons, Level_1 to Level_10, all start locked.
		for (int i = 1; i <= 10; i++) Add<Button>("Level_" + i).interactable = false;
	}

	static void Gameplay()
	{
		var ui = Add<GamePlayUi>("GamePlayUi");
		// Level i sits at index i - 1, so Level1 is Levels[0], and every level object starts
		// inactive.
		ui.Levels = new GameObject[10];
		for (int i = 1; i <= 10; i++)
		{
			var level = Add<Level_Manager>("Level" + i, false);
			ui.Levels[i - 1] = level.gameObject;
			// Each level has two paths and two object groups, with only the first of each active,
			// and two objective texts.
			level.paths = new[] { Obj("Level" + i + "_Path1"), Obj("Level" + i + "_Path2", false) };
			level.LevelObjects = new[] { Obj("Level" + i + "_Objects1"), Obj("Level" + i + "_Objects2", false) };
			level.levelObjectives = new[] { "Level " + i + ": first task", "Level " + i + ": second task" };
		}
		ui.TaskCompleteBar = Add<Image>("TaskCompleteBar", false);
		// EventAnim shares the bar's object, so animation events sent to TaskCompleteBar reach it.
		ui.TaskCompleteBar.gameObject.AddComponent<EventAnim>();
		ui.objectivetext = Add<Text>("ObjectiveText");
		ui.tpcControls = Obj("tpcControls", false);
		ui.RccControls = Obj("RccControls", false);
		ui.PauseImage = Add<Image>("PauseImage", false);
		ui.LevelCompleteImage = Add<Image>("LevelCompleteImage", false);
		ui.LevelFailImage = Add<Image>("LevelFailImage", false);
		ui.ObjectiveImage = Add<Image>("ObjectiveImage");
		ui.loadingImage = Add<Image>("LoadingImage", false);
		ui.TimerText = Add<Text>("TimerText");
		Add<TimeManager>("TimeManager").Minute = 1;
		// Player carries the Player tag for trigger checks; Engine gives it and the door objects a
		// Collider the first time they touch.
		Obj("Player", true, "Player").AddComponent<OnTrigger>();
		Obj("UpDoor", true, "UpDoor");
		Obj("Finish", true, "Finish");
		Obj("GarageDoor", true, "GarageDoor");
		// Two objects carry the MallDoor tag at x = 5. FindWithTag returns the first one created,
		// MallDoor, while MallDoor2 is reachable only by name.
		Obj("MallDoor", true, "MallDoor").transform.position = new Vector3(5, 0, 0);
		Obj("MallDoor2", true, "MallDoor").transform.position = new Vector3(5, 0, 0);
		var mom = Add<MomTask>("MomTask");
		mom.gameObject.AddComponent<BoxCollider>();
		mom.Footpair = Obj("Footpair");
		mom.Footpair1 = Obj("Footpair1", false);
		mom.Dialoguebox = Obj("Dialoguebox", false);
		mom.Dialoguebox1 = Obj("Dialoguebox1", false);
		mom.fadein = Obj("fadein", false);
		// controls is the very object held in ui.tpcControls, so MomTask and GamePlayUi switch the
		// same control set.
		mom.controls = ui.tpcControls;
		mom.ItemTopick = Obj("ItemTopick");
		mom.Handover_item = Obj("Handover_item", false);
		var mom1 = Add<MomTask1>("MomTask1");
		mom1.gameObject.AddComponent<BoxCollider>();
		mom1.Footpair = Obj("MomTask1_Footpair", false);
		mom1.Itemtohide = Obj("Itemtohide");
		mom1.Itemtoshow = Obj("Itemtoshow", false);
		Add<Atmtrigger>("ATM").atmpanel = Obj("atmpanel", false);
		// The door's Animator starts disabled, and Show lists an Animator only while it is on.
		Add<AutomaticDoorOpen>("AutomaticDoor").gameObject.AddComponent<Animator>().enabled = false;
		Add<hideAfterAnim>("hideAfterAnim");
		Add<Animation_Rebined>("Animation_Rebined").gameObject.AddComponent<Animator>();
		var count = Add<CountUp>("CountUp");
		count.leaderBoardId = "playtime.leaderboard";
		count.RookieId = "playtime.rookie";
		count.EnthusiastId = "playtime.enthusiast";
		count.LoverId = "playtime.lover";
		count.AddictId = "playtime.addict";
		// LeaderBoardSubmit must sit on CountUp's object, since it finds CountUp with GetComponent
		// on its own object.
		count.gameObject.AddComponent<LeaderBoardSubmit>();
	}

	static void MM()
	{
		var menu = Add<MainMenuScript>("MainMenuScript");
		menu.MainMenuPanal = Obj("MainMenuPanal");
		menu.LevelSelectionPanal = Obj("LevelSelectionPanal", false);
		// The MM scene has three level buttons, named Level_1 to Level_3, all locked at first.
		menu.Levels = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			menu.Levels[i] = Obj("Level_" + (i + 1));
			menu.Levels[i].AddComponent<Button>().interactable = false;
		}
		menu.TextWait = Add<Text>("TextWait");
		menu.Loading = Obj("Loading", false);
		Add<AudioSource>("ButtonSound");
		Add<AdsManager>("AdsManager");
		Plugins();
	}

	static void Game()
	{
		var game = Add<GameManager>("GameManager");
		var park = Add<Image>("ParkImage", false);
		// Level3 is a fight with two enemies and a single spawn point at (0, 0, 30).
		var fight = new gameData { FightingLevel = true, NumberOfEnemies = 2, Objectives = new[] { "Level3: defeat the enemies" } };
		fight.spawnPoints = new[] { Obj("Level3_Spawn1").transform };
		fight.spawnPoints[0].position = new Vector3(0, 0, 30);
		// The data index matches Levels below: Level1 has two steps and 90 seconds, Level2 has one
		// step and 60, and the fight comes last.
		game.GameData = new[] { ShipLevel("Level1", 2, 90, park), ShipLevel("Level2", 1, 60, park), fight };
		game.ThirdPerson = Obj("ThirdPerson", false);
		game.ThirdPersonCamera = Obj("ThirdPersonCamera", false);
		game.ship = new[] { Obj("Ship1", false, "Ship"), Obj("Ship2", false, "Ship") };
		game.Levels = new[] { Obj("Level1", false), Obj("Level2", false), Obj("Level3", false) };
		game.shipCamera = Obj("shipCamera");
		// FollowShip gets no target here, so its LateUpdate leaves the camera where it is until a
		// target is set.
		game.shipCamera.AddComponent<FollowShip>().offset = new Vector3(0, 5, -10);
		game.TimeText = Add<Text>("TimeText", false);
		var ui = Add<UiManager>("UiManager");
		ui.ThirdPersonControls = Obj("ThirdPersonControls", false);
		ui.ShipControls = Obj("ShipControls");
		ui.ObjectivePanal = Obj("ObjectivePanal", false);
		ui.GamePlayPanal = Obj("GamePlayPanal", false);
		ui.LevelCompletedPanal = Obj("LevelCompletedPanal", false);
		ui.LevelFailedPanal = Obj("LevelFailedPanal", false);
		ui.LoadingPanal = Obj("LoadingPanal", false);
		ui.PausePanal = Obj("PausePanal", false);
		ui.ObjectiveText = Add<Text>("ObjectiveText");
		Add<bl_MiniMap>("bl_MiniMap");
		Add<bl_MMCompass>("bl_MMCompass");
		Add<AudioSource>("ButtonSound");
		Add<AudioSource>("LevelCompleteSound");
		Add<AudioSource>("LevelFailSound");
		Add<ShipControlManager>("ShipControlManager");
	}

	// A ship level: a spawn point, a parking point (sharing ParkImage) and an objective a step.
	static gameData ShipLevel(string level, int steps, int time, Image park)
	{
		// Every per-step array has length steps. For example, ShipLevel("Level1", 2, 90, park)
		// gives Level1_Spawn1 at (10, 0, 90) and Level1_Spawn2 at (20, 0, 90), plus two inactive
		// parking points and two objectives.
		var data = new gameData { ShipLevel = true, time = time, spawnPoints = new Transform[steps], ParkingPoints = new GameObject[steps], Objectives = new string[steps] };
		for (int i = 0; i < steps; i++)
		{
			data.spawnPoints[i] = Obj(level + "_Spawn" + (i + 1)).transform;
			data.spawnPoints[i].position = new Vector3(10 * (i + 1), 0, time);
			// Parking points start inactive, and all of them hold the same ParkImage object.
			var point = Add<parkingPoint>(level + "_ParkingPoint" + (i + 1), false);
			point.parkImage = park;
			data.ParkingPoints[i] = point.gameObject;
			data.Objectives[i] = level + ": park at point " + (i + 1);
		}
		return data;
	}

	static void DriftLevel()
	{
		var game = Add<GamePlayManager>("GamePlayManager");
		game.ScroreToBeat = 1000;
		game.MinutesGiven = 1;
		game.SecondsGiven = 5;
		game.TimerText = Add<Text>("TimerText");
		// Points_Lost_Message is an object with a disabled Animator, so Show prints nothing for it
		// until the animator is enabled.
		var lost = Add<Animator>("Points_Lost_Message");
		lost.enabled = false;
		game.Points_Lost_Message = lost.gameObject;
		// Two cars, Car1 and Car2, both start inactive.
		game.cars = new[] { Car("Car1"), Car("Car2") };
		game.RccCameraObject = Add<RCC_Camera>("RccCameraObject").gameObject;
		game.LevelComplete = Obj("LevelComplete", false);
		game.LevelResume = Obj("LevelResume", false);
		game.LevelFailed = Obj("LevelFailed", false);
		game.Loading_Image = Obj("Loading_Image", false);
		game.Objective_Screen = Obj("Objective_Screen", false);
		Add<TimerGamePlay>("TimerGamePlay");
		Add<RCC_MobileButtons>("RCC_MobileButtons");
	}

	static GameObject Car(string name)
	{
		// Each car object holds the controller and one wheel collider, so GetComponent finds both
		// on the same object.
		var car = Add<RCC_CarControllerV3>(name, false).gameObject;
		car.AddComponent<RCC_WheelCollider>();
		return car;
	}
}
