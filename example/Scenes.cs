// The host's scene builders: in place of the .unity scene files, each builds in code only the objects and field
// values the scripts reference. Art is blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The order is the build index: Load(0) builds Menu, and indices 3 to 5 are the three hunt
	/// scenes.
	/// </summary>
	public static readonly string[] List = { "Menu", "Gun Selection", "Level Selection", "Snow", "Desert", "Forrest" };

	/// <summary>
	/// Any name that is not one of the three menu scenes builds a hunt scene, so Forrest and any
	/// unknown name both get the Forrest species.
	/// </summary>
	public static void Build(string scene)
	{
		if (scene == "Menu") Menu();
		else if (scene == "Gun Selection") GunSelection();
		else if (scene == "Level Selection") LevelSelection();
		else Hunt(scene);
	}

	/// <summary>
	/// The parent is set before the active flag. A new object is already active, so SetActive(true)
	/// sends no OnEnable here; the engine's start phase sends it once the scene is built.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

	static GameObject Music()
	{
		var music = Obj("Music");
		music.AddComponent<AudioSource>();
		return music;
	}

	static void Menu()
	{
		var menu = Obj("Menu").AddComponent<menuScript>();
		menu.sOnBtn = Obj("SoundOn");
		menu.sOffBtn = Obj("SoundOff");
		menu.splash = Obj("Splash");
		menu.quitBox = Obj("QuitBox");
		menu.sound = Music();
		menu.money = Label("Money");
	}

	/// <summary>
	/// Each gun's mesh is a hidden top-level object named after the gun.
	/// </summary>
	static gunPropertiesScript Rifle(string name, string gunClass, int zoom, int power, int price) =>
		new gunPropertiesScript { gName = name, gClass = gunClass, zoom = zoom, power = power, price = price, mesh = Obj(name, null, false) };

	static void GunSelection()
	{
		var shop = Obj("Shop").AddComponent<gunSelectionScript>();
		shop.guns = new[] { Rifle("halo sniper", "Sniper", 20, 40, 500), Rifle("bolt rifle", "Hunter", 30, 60, 800), Rifle("heavy rifle", "Magnum", 40, 90, 2000) };
		shop.buyButton = Obj("Buy");
		shop.locked = Obj("Locked");
		shop.error = Obj("Error");
		// ErrorMessage is a child of Error, so hiding Error also hides the message.
		shop.errorMsg = Label("ErrorMessage", shop.error);
		shop.khazana = Label("Money");
		shop.gunName = Label("GunName");
		shop.gunClass = Label("GunClass");
		shop.gunPower = Obj("Power").AddComponent<Slider>();
		shop.gunZoom = Obj("Zoom").AddComponent<Slider>();
	}

	static void LevelSelection()
	{
		var levels = Obj("Levels").AddComponent<levelSelectionScript>();
		levels.forTesting = 1;
		levels.sound = Music();
		// Object names differ from the field names (AlaskaPanel fills greenlandPanel); commands to
		// Program find objects by these object names.
		levels.greenlandPanel = Obj("AlaskaPanel");
		levels.africaPanel = Obj("AfricaPanel");
		levels.brazilPanel = Obj("BrazilPanel");
		// Fifteen objects, Lock1 to Lock15; array index 0 holds Lock1.
		levels.buttons = Enumerable.Range(1, 15).Select(i => Obj("Lock" + i)).ToArray();
	}

	// Object name and tag of each species, by scene.
	static string[] Species(string scene) => scene == "Snow" ? new[] { "GOAT", "Goat", "BEAR", "Bear", "WOLF", "Wolf" }
		: scene == "Desert" ? new[] { "LION", "Lion", "RHINOCEROS", "Rhino", "ELEPHANT", "Elephant" }
		: new[] { "STAG", "Stag", "ZEBRA", "Zebra", "HIPPOPOTAMUS", "Hippo" };

	// A cyclic path of nodes named 1..N, tagged tag.
	static void Path(string tag, string animalTag, params Vector3[] points)
	{
		// Every call names its nodes from 1, so several paths in one scene repeat node names and
		// are told apart only by tag. Each node gets a non-trigger box, which Physics.Raycast can
		// hit, and a body with zero velocity that never moves.
		for (int i = 0; i < points.Length; i++)
		{
			var node = Obj((i + 1).ToString());
			node.tag = tag;
			node.transform.position = points[i];
			var script = node.AddComponent<nodeScript>();
			script.nodeTag = tag;
			script.isCyclic = true;
			// The Road path passes null, so its nodes keep the default animalTag.
			if (animalTag != null) script.animalTag = animalTag;
			node.AddComponent<Rigidbody>();
			node.AddComponent<BoxCollider>();
		}
	}

	/// <summary>
	/// The shader carries only a name, which Look prints after blit.
	/// </summary>
	static Shader Art(string name) => new Shader { name = name };

	// The car stands at the origin facing +z, its road ahead and behind it; each species walks a ring that crosses
	// the main camera's line of sight (x = 0) further ahead.
	static void Hunt(string scene)
	{
		// One object, tagged Manager, carries all seven manager scripts.
		var manager = Obj("Manager");
		manager.tag = "Manager";
		var score = manager.AddComponent<scoreManagerScript>();
		var objectives = manager.AddComponent<objectivesManagerScript>();
		var menu = manager.AddComponent<inGameMenuScript>();
		var selector = manager.AddComponent<gunSelectorScript>();
		var switcher = manager.AddComponent<setActiveManagerScript>();
		var spawn = manager.AddComponent<spawnManagerScript>();
		var game = manager.AddComponent<gameManagerScript>();

		var canvas = Obj("Canvas");
		score.scorecard = Label("Score", canvas);
		objectives.txt = Label("Timer", canvas);
		// These three labels become the gun's objs array.
		var counters = new[] { Label("Counter1", canvas), Label("Counter2", canvas), Label("Counter3", canvas) };
		menu.zoomButton = Obj("ZoomButton", canvas);
		menu.shootButton = Obj("ShootButton", canvas);
		menu.pauseButton = Obj("PauseButton", canvas);
		menu.focusButton = Obj("FocusButton", canvas);
		// The plain scope starts hidden and the red scope shown; the pass and pause menus below
		// start hidden and carry Animation components.
		menu.scope = Obj("Scope", canvas, false);
		menu.redScope = Obj("RedScope", canvas);
		menu.objMenu = Obj("ObjectiveMenu", canvas);
		objectives.objtxt = Label("Objective", menu.objMenu);
		objectives.hintxt = Label("Hint", menu.objMenu);
		objectives.objText = Enumerable.Range(1, 3).Select(i => Obj("Obj" + i, menu.objMenu)).ToArray();
		objectives.gameImages = objectives.objText.Select(o => o.AddComponent<Image>()).ToArray();
		objectives.images = Enumerable.Range(0, 9).Select(i => new Sprite()).ToArray();
		menu.menu = Obj("PassMenu", canvas, false);
		menu.menu.AddComponent<Animation>();
		menu.pauseMenu = Obj("PauseMenu", canvas, false);
		menu.pauseMenu.AddComponent<Animation>();
		menu.criticalMenu = Obj("CriticalMenu", canvas, false);
		menu.failureMenu = Obj("FailureMenu", canvas, false);
		menu.sounds = new[] { Music() };
		menu.zoom = 20;

		menu.car = Obj("Car");
		menu.car.tag = "Car";
		menu.car.AddComponent<BoxCollider>();
		var drive = menu.car.AddComponent<carMovementScript>();
		drive.isCar = true;
		drive.nodeName = "Road";
		drive.rotSpeed = 5;
		// The road is a 10 by 18 rectangle with corners (0,0,8), (10,0,8), (10,0,-10) and
		// (0,0,-10); the car at the origin sits on its edge along x = 0.
		Path("Road", null, new Vector3(0, 0, 8), new Vector3(10, 0, 8), new Vector3(10, 0, -10), new Vector3(0, 0, -10));

		var intro = Obj("IntroCamera");
		intro.transform.position = new Vector3(0, 10, -15);
		intro.AddComponent<Camera>();
		// The intro camera stands above and behind the car at (0,10,-15), is active from the start
		// and carries the sepia effect.
		intro.AddComponent<SepiaToneEffect>().shader = Art("Sepia");

		// The main camera starts hidden as a child of the car, 0.8 above it, so it moves and turns
		// with the car; switcher receives both cameras.
		var cam = Obj("MainCamera", menu.car, false);
		cam.transform.localPosition = new Vector3(0, 0.8f, 0);
		menu.mCam = cam.AddComponent<Camera>();
		var aim = cam.AddComponent<cameraRotationScript>();
		aim.rotMultiplyer = 90;
		aim.xLimit = new float[] { -20, 20 };
		aim.yLimit = new float[] { 0, 360 };
		aim.zLimit = new float[] { 0, 0 };
		var gun = cam.AddComponent<gunScript>();
		gun.fireSound = cam.AddComponent<AudioSource>();
		gun.criticalHitScore = 100;
		gun.normalHitScore = 50;
		gun.objs = counters;
		cam.AddComponent<VortexEffect>().shader = Art("Vortex");
		var tip = Obj("GunTip", cam);
		// The tip is offset right, down and forward in camera space, so its world position follows
		// the camera's rotation.
		tip.transform.localPosition = new Vector3(0.2f, -0.2f, 1);
		gun.bulletSpawn = tip.transform;
		// Three hidden guns under the camera, with the same names as the shop's rifles.
		selector.guns = new[] { "halo sniper", "bolt rifle", "heavy rifle" }.Select(n => Obj(n, cam, false)).ToArray();
		switcher.introCam = intro;
		switcher.mainCam = cam;
		switcher.button = new[] { menu.zoomButton, menu.shootButton, menu.pauseButton, menu.focusButton, menu.redScope };

		// The bullet is a hidden top-level template with its own camera 3 behind and 1 above it
		// and a twirl effect; a copy made by Instantiate gets its own camera, with the copy's
		// fields pointing at it.
		var bullet = Obj("Bullet", null, false);
		bullet.AddComponent<MeshRenderer>();
		var flight = bullet.AddComponent<bulletScript>();
		flight.times = 0.1f;
		flight.canvas = canvas;
		flight.fireworks = Obj("Fireworks", bullet);
		flight.mCam = Obj("BulletCamera", bullet);
		flight.mCam.transform.localPosition = new Vector3(0, 1, -3);
		flight.mCam.AddComponent<Camera>();
		flight.mCam.AddComponent<TwirlEffect>().shader = Art("Twirl");
		gun.bullet = bullet;
		var shell = Obj("Shell");
		shell.AddComponent<MeshRenderer>();
		game.bullet = shell;
		game.gunTip = tip;

		string[] species = Species(scene);
		spawn.animals = new GameObject[3];
		// For k = 0, z = 20: the ring's corners are at x = ±4 and z = 16 or 24, so it crosses x =
		// 0 at z 16 and 24; k = 1 and 2 give z = 32 and 44.
		for (int k = 0; k < 3; k++)
		{
			string tag = species[2 * k + 1];
			float z = 20 + 12 * k;
			Path(tag + "Path", tag, new Vector3(-4, 0, z - 4), new Vector3(4, 0, z - 4), new Vector3(4, 0, z + 4), new Vector3(-4, 0, z + 4));
			var animal = spawn.animals[k] = Obj(species[2 * k], null, false);
			animal.tag = tag;
			// The animal starts on the ring's left edge at (-4,0,z-1), 3 from node 1 at
			// (-4,0,z-4), and the 180 degree turn faces it along -z toward that node.
			animal.transform.position = new Vector3(-4, 0, z - 1);
			animal.transform.rotation = Quaternion.Euler(0, 180, 0);
			// A 2 by 2 by 2 box is twice the default unit size, which makes the animal easier to
			// hit with a ray.
			animal.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
			animal.AddComponent<Animation>();
			var walk = animal.AddComponent<carMovementScript>();
			walk.nodeName = tag + "Path";
			walk.carSpeed = new Vector3(0, 0, 0.1f);
			walk.rotSpeed = 5;
		}
		spawn.maxAnimalCount = 3;
		spawn.stoppageTime = 2;

		var focus = Obj("Focus", null, false);
		var slow = focus.AddComponent<focusScript>();
		slow.delay = 2;
		slow.timescale = 0.3f;
		menu.focus = focus;

		// The buggy is placed at (40,0,-20), clear of the road (x 0 to 10, z -10 to 8) and of the
		// rings. Its body is not kinematic, so each physics step moves it by its velocity.
		var buggy = Obj("Buggy");
		buggy.transform.position = new Vector3(40, 0, -20);
		buggy.AddComponent<Rigidbody>();
		buggy.AddComponent<newAccScript>().forwardForce = new Vector3(0, 0, 1);
	}
}
