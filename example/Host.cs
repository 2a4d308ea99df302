// The example host, the game's start: it does the engine player's part on the stand-in engine. It
// builds in code the objects that the game's scenes would hold, loads "Menu" and plays typed input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Open();
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	public static void Open()
	{
		// Reset clears every object, scene builder, pending Invoke, Destroy and coroutine, saved
		// int and held key, and sets timeScale back to 1, so a second Open, as each test makes,
		// starts fresh.
		Engine.Reset();
		// These are the same calls that releasing gas and back make in Command, so both pedals
		// start released; Engine.Reset does not touch MotorController.
		MotorController.dur();
		MotorController.gerigit_false();
		// A prefab lies aside: it is never live, so it gets no Update and Find skips it, and Load
		// does not clear it; only copies made by Instantiate, which clears the flag, take part.
		var rocket = new GameObject("Rocket") { prefab = true };
		rocket.AddComponent<Rigidbody2D>();
		// Order matters: Selector hands vehicles[0] to [3] to VehOne to VehFour, matching the
		// choosers 4x4, Sport, SuperSport and Bike.
		var vehicles = new[] { "4x4", "Sport", "SuperSport", "Bike" }.Select(n => Vehicle(n + "Vehicle", rocket)).ToArray();
		Engine.Scene("Menu", () => Button<Start>("StartButton", 0, 0));
		Engine.Scene("VehicleLevelSelector", () => Selector(vehicles));
		// Both levels share one builder, so they are the same scene under two names.
		Engine.Scene("Level 1", Level);
		Engine.Scene("Level 2", Level);
		Engine.Load("Menu");
	}

	public static void Command(string line)
	{
		// Split with a count of 2 keeps spaces inside the argument. A wait runs whole frames of
		// Engine.frame with half a frame of slack in the bound, so with 0.02 s, wait 0.1 steps 5
		// times; a wait that does not parse falls through to unknown command.
		var words = line.Trim().Split(' ', 2);
		var arg = words.Length > 1 ? words[1].Trim() : "";
		var hold = words[0] == "hold";
		// Find sees live objects only and matches the end of the path, so Resume and
		// PausePanel/Resume both work; a click sends OnMouseDown, then OnMouseUp and
		// OnMouseUpAsButton.
		if (words[0] == "click" && GameObject.Find(arg) is GameObject g)
		{
			Engine.Press(g);
			Engine.Release(g);
		}
		else if (words[0] == "click") Console.WriteLine("no active object named " + arg);
		else if (hold || words[0] == "release")
		{
			// gas and back are pedals, not keys: hold goes to git or gerigit_true, release to dur
			// or gerigit_false.
			if (arg == "gas") { if (hold) MotorController.git(); else MotorController.dur(); }
			else if (arg == "back") { if (hold) MotorController.gerigit_true(); else MotorController.gerigit_false(); }
			else if (Enum.TryParse(arg, out KeyCode key) && Enum.IsDefined(key))
			{
				// IsDefined turns away numbers such as 7 that TryParse accepts. A key enters down
				// only when it was not already held, so GetKeyDown is true for one frame per
				// press, since Step clears down.
				if (!hold) Input.held.Remove(key);
				else if (Input.held.Add(key)) Input.down.Add(key);
			}
			else Console.WriteLine("no pedal or key named " + arg);
		}
		else if (words[0] == "wait" && float.TryParse(arg, out var seconds))
			for (var t = Engine.frame; t < seconds + Engine.frame / 2; t += Engine.frame) Engine.Step();
		else if (words[0] == "show") Show();
		else Console.WriteLine("unknown command: " + line);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Engine.scene + ", time scale " + Time.timeScale);
		foreach (var t in Engine.Live<Transform>())
		{
			var g = t.gameObject;
			var parts = new List<string> { $"{g.name} ({t.position.x:0.##}, {t.position.y:0.##}) {t.rotation.z:0.#}°" };
			// SpriteRenderer derives from Renderer, so it is tested first; otherwise a sprite
			// button would show as a plain renderer.
			if (g.GetComponent<SpriteRenderer>() is SpriteRenderer s) parts.Add("sprite " + (s.sprite ? s.sprite.name : "none"));
			else if (g.GetComponent<Renderer>() is Renderer r) parts.Add("renderer " + (r.enabled ? "on" : "off"));
			if (g.played.Count > 0) parts.Add("played " + string.Join(", ", g.played));
			if (g.drawn != null) parts.Add("drew " + g.drawn);
			if (g.GetComponent<AudioSource>() is AudioSource a) parts.Add("audio " + (a.enabled ? "on" : "off"));
			if (g.GetComponent<Camera>() is Camera c) parts.Add("camera size " + c.orthographicSize.ToString("0.##"));
			if (g.GetComponent<Text>() is Text x) parts.Add("text " + x.text);
			Console.WriteLine(string.Join("; ", parts));
		}
	}

	/// <summary>
	/// x and y are local to parent. SetActive(true) wakes the object while it holds only its
	/// Transform; scripts added later are woken by AddComponent.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, bool active = true)
	{
		var g = new GameObject(name);
		g.SetActive(active);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	// Art is blank: each sprite, clip and texture field of a script gets a placeholder named after it.
	static T Add<T>(GameObject g) where T : Component, new()
	{
		// On a live object AddComponent has already sent Awake, so Awake runs before these art
		// fields are filled.
		var c = g.AddComponent<T>();
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Texture2D))
			{
				var art = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				art.name = f.Name;
				f.SetValue(c, art);
			}
		return c;
	}

	static T Button<T>(string name, float x, float y, Transform parent = null) where T : Component, new()
	{
		var g = Make(name, x, y, parent);
		g.AddComponent<SpriteRenderer>();
		return Add<T>(g);
	}

	static Collider2D Box(GameObject g, float width, float height, bool trigger)
	{
		var box = g.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	// A vehicle prefab, kept outside every scene: the car's body, its raycast point and its weapons.
	static GameObject Vehicle(string name, GameObject rocket)
	{
		var car = new GameObject(name) { tag = "Player", prefab = true };
		car.AddComponent<AudioSource>();
		Box(car, 2, 1, false);
		car.AddComponent<Rigidbody2D>().inertia = 10;
		var motor = car.AddComponent<MotorController>();
		motor.car = car.transform;
		motor.power = 3;
		motor.reverse = 3;
		motor.distToGround = 1.5f;
		motor.raycast = Make("Raycast", 0, -0.6f, car.transform).transform;
		foreach (var part in new[] { "Shell", "Bullet", "Muzzle" })
		{
			// Each part sits 1.2 right of the car's centre and is tagged with its own name for
			// PauseMenu's FindWithTag lookups; Shell and Bullet each carry a BulletScript.
			var g = Make(part, 1.2f, 0, car.transform);
			g.tag = part;
			if (part == "Muzzle") g.AddComponent<Renderer>().enabled = false;
			else
			{
				var gun = g.AddComponent<BulletScript>();
				gun.rocket = rocket;
				gun.force = 1000;
			}
		}
		return car;
	}

	static void Selector(GameObject[] vehicles)
	{
		var spinner = Make("Spinner", active: false);
		Add<LevelLoadAsync>(spinner);
		spinner.AddComponent<DontDestroyOnLoad>();
		var spawner = Make("Spawner").AddComponent<CarSpawner>();
		spawner.enabled = false;
		// Under the spawner at the origin, the spawn point is at (0, 0.5), where the level test
		// finds the spawned car.
		spawner.theSpawn = Make("SpawnPoint", 0, 0.5f, spawner.transform).transform;
		spawner.VehOne = vehicles[0];
		spawner.VehTwo = vehicles[1];
		spawner.VehThree = vehicles[2];
		spawner.VehFour = vehicles[3];
		var enabler = spawner.gameObject.AddComponent<CarEnabler>();
		enabler.objectWithOtherScript = spawner.transform;
		enabler.levelasync = spinner.transform;
		var vehiclePanel = Make("VehiclePanel");
		vehiclePanel.AddComponent<Animation>();
		var choosers = new[] { "4x4", "Sport", "SuperSport", "Bike" }.Select((n, i) => Button<CarChooser>(n, i * 3, 0, vehiclePanel.transform)).ToArray();
		var highlights = choosers.Select(c => Make(c.gameObject.name + "Highlight", 0, 0, c.transform)).ToArray();
		foreach (var h in highlights) h.AddComponent<Animation>();
		// Every chooser gets all four highlights and the spawner, so any choice can reach the
		// others.
		foreach (var c in choosers)
		{
			c.objectWithOtherScript = spawner.transform;
			c.target = highlights[0];
			c.target1 = highlights[1];
			c.target2 = highlights[2];
			c.target3 = highlights[3];
		}
		// The chained assignment sets one flag on each chooser, tying chooser i to vehicle i.
		choosers[0].is4x4 = choosers[1].isSport = choosers[2].isSuperSport = choosers[3].isBike = true;
		var levelPanel = Make("LevelPanel", 0, -3);
		levelPanel.AddComponent<Animation>();
		for (var i = 1; i <= 2; i++)
		{
			// Buttons are named Level1 and Level2, without the space that the scene names Level 1
			// and Level 2 have.
			var level = Button<LevelSelector>("Level" + i, i * 3, 0, levelPanel.transform);
			level.isLevelOne = i == 1;
			level.isLevelTwo = i == 2;
			level.LevelSel = levelPanel.transform;
			level.objectWithOtherScript = spawner.transform;
			level.levelasync = spinner.transform;
		}
		var next = Button<VehicleSelectionFade>("Next", 9, -3);
		next.target = vehiclePanel;
		next.target1 = levelPanel;
	}

	// Level 1 and Level 2: the road with a gap, three coins, the finish and its stars, the UI.
	static void Level()
	{
		// The first ground spans x from -5 to 22 and the second from 40 to 65, leaving a gap from
		// 22 to 40 where a downward raycast finds nothing.
		Box(Make("Ground", 8.5f, -1.5f), 27, 1, false);
		Box(Make("Ground", 52.5f, -1.5f), 25, 1, false);
		var canvas = Make("Canvas_UI");
		canvas.AddComponent<Manager_Game>();
		Make("Score_Text", 0, 0, canvas.transform).AddComponent<Text>();
		Make("ScoreSistemi", 0, 0, canvas.transform).AddComponent<ScoreSistemi>();
		// Only the 5c coin gets the shared Coins audio source.
		Coin<Coin5cScript>("Coin5c", 8).coins = Make("Coins").AddComponent<AudioSource>();
		Coin<Coin25cScript>("Coin25c", 12);
		Coin<Coin100cScript>("Coin100c", 16);
		var finish = Make("Finish", 55, 0.5f);
		// The finish trigger spans x from 54.5 to 55.5 and y from -1.5 to 2.5.
		Box(finish, 1, 4, true);
		var bitis = finish.AddComponent<Bitis>();
		bitis.scoresys = canvas;
		bitis.StarMenu = Make("StarMenu", active: false);
		bitis.Star1 = Make("Star1", -1, 0, bitis.StarMenu.transform, false);
		bitis.Star2 = Make("Star2", 0, 0, bitis.StarMenu.transform, false);
		bitis.Star3 = Make("Star3", 1, 0, bitis.StarMenu.transform, false);
		var camera = Make("Main Camera");
		camera.transform.localPosition = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraScript>().isNoTarget = true;
		Button<VehicleShootButton>("Shoot", 0, -4);
		var pause = Button<PauseMenu>("Pause", 0, 4);
		var panel = Make("PausePanel");
		var resume = Button<ResumePause>("Resume", 0, 0, panel.transform);
		resume.isNoTarget = true;
		resume.testObject = pause.gameObject;
		// Pause and Resume share PausePanel as testObject1; Resume's testObject is the Pause
		// button.
		resume.testObject1 = pause.testObject1 = panel;
		resume.gameObject.AddComponent<StartDisable>().target1 = panel;
	}

	static T Coin<T>(string name, float x) where T : Component, new()
	{
		var coin = Make(name, x, 0.5f);
		Box(coin, 1, 1, true);
		coin.AddComponent<Animation>();
		return Add<T>(coin);
	}
}
