/*
 * Each test rebuilds the game with Host.Open, directly or through ToSelector and ToLevel, then
 * plays clicks, pedals, keys and waits through Host.Command and checks the resulting objects,
 * scene, time scale and scores. Engine and ScoreSistemi keep their state in static fields, which
 * is why the assembly turns off parallel test runs. Waits count 0.02 s frames, so wait 1 is 50
 * frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, played through the example host's scenes and commands.
public class JobTests
{
	static void Play(params string[] lines)
	{
		foreach (var line in lines) Host.Command(line);
	}

	static GameObject Find(string name) => GameObject.Find(name);

	/// <summary>
	/// Clicking StartButton and waiting 5 frames lands in VehicleLevelSelector, which the first
	/// test shows takes a single frame.
	/// </summary>
	static void ToSelector()
	{
		Host.Open();
		Play("click StartButton", "wait 0.1");
	}

	/// <summary>
	/// Picks a vehicle, presses Next, picks a level, then waits 25 frames; returns the car found by
	/// its Player tag, or null if none is live.
	/// </summary>
	static GameObject ToLevel(string vehicle = "4x4", string level = "Level1")
	{
		ToSelector();
		Play("click " + vehicle, "click Next", "click " + level, "wait 0.5");
		return GameObject.FindWithTag("Player");
	}

	[Fact]
	public void StartButtonSwapsSpritesAndLoadsTheSelector()
	{
		Host.Open();
		var button = Find("StartButton");
		// Pressing and releasing through Engine, not a click command, lets the test see the sprite
		// between the two.
		Engine.Press(button);
		Assert.Equal("DownClick", button.GetComponent<SpriteRenderer>().sprite.name);
		Engine.Release(button);
		Assert.Equal("UpClick", button.GetComponent<SpriteRenderer>().sprite.name);
		Play("wait 0.02");
		Assert.Equal("VehicleLevelSelector", Engine.scene);
	}

	[Fact]
	public void ALaterVehicleClickClearsTheEarlierChoice()
	{
		ToSelector();
		var spawner = Find("Spawner").GetComponent<CarSpawner>();
		Play("click Sport");
		Assert.Equal(new[] { "VehSelected" }, Find("SportHighlight").played);
		Assert.True(spawner.isVehTwo);
		Play("click Bike");
		Assert.Equal(new[] { "VehSelected" }, Find("BikeHighlight").played);
		Assert.Equal((false, false, false, true), (spawner.isVehOne, spawner.isVehTwo, spawner.isVehThree, spawner.isVehFour));
	}

	[Fact]
	public void NextSwapsThePanels()
	{
		ToSelector();
		Play("click Next");
		Assert.Equal("UpClick", Find("Next").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(new[] { "VehicleSelFadeOut" }, Find("VehiclePanel").played);
		Assert.Equal(new[] { "LevelSelFadeIn" }, Find("LevelPanel").played);
	}

	[Fact]
	public void LevelChoiceLoadsTheLevelAndSpawnsTheChosenVehicle()
	{
		ToSelector();
		var output = new StringWriter();
		Console.SetOut(output);
		Play("click SuperSport", "click Level2");
		Assert.NotNull(Find("Spinner"));
		Play("wait 0.5");
		// Standard output is restored before the asserts, so later tests print to the console
		// again.
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Contains("%: 0.5", output.ToString());
		Assert.Equal("Level 2", Engine.scene);
		Assert.True(Find("Spawner").GetComponent<CarSpawner>().enabled);
		var car = GameObject.FindWithTag("Player");
		Assert.Equal("SuperSportVehicle", car.name);
		Assert.Equal((0f, 0.5f), (car.transform.position.x, car.transform.position.y));
		Assert.All(new[] { "Level2", "Spawner", "Spinner" }, name => Assert.NotNull(Find(name)));
	}

	[Fact]
	public void CarEnablerLoadsTheLevelAndSpawnsTheChosenVehicleThere()
	{
		ToSelector();
		Play("click Bike");
		var enabler = Find("Spawner").GetComponent<CarEnabler>();
		// Starts the coroutine straight on the enabler instead of through the level buttons; 0.2 s
		// is 10 frames.
		enabler.StartCoroutine(enabler.LoadLevelWithProgress("Level 1"));
		Assert.NotNull(Find("Spinner"));
		Play("wait 0.2");
		Assert.Equal("Level 1", Engine.scene);
		Assert.Equal("BikeVehicle", GameObject.FindWithTag("Player").name);
	}

	[Fact]
	public void PedalsAndKeysDriveTheCar()
	{
		var car = ToLevel();
		var body = car.GetComponent<Rigidbody2D>();
		var camera = Camera.main;
		camera.orthographicSize = 5;
		Play("hold gas", "wait 1", "release gas");
		Assert.True(body.velocity.x > 2.9f && body.angularVelocity > 0);
		Assert.InRange(camera.orthographicSize, 14, 15);
		var speed = body.velocity.x;
		Play("hold back", "wait 0.5", "release back");
		Assert.True(body.velocity.x < speed);
		speed = body.velocity.x;
		Play("hold S", "wait 0.5", "release S");
		Assert.True(body.velocity.x < speed);
		// x 30 lies in the gap between the ground boxes, from 22 to 40.
		car.transform.position = new Vector3(30, 0.5f, 0);
		body.angularVelocity = 0;
		Play("hold A", "wait 0.5", "release A");
		Assert.True(body.angularVelocity > 30);
		Play("hold D", "wait 1", "release D");
		Assert.True(body.angularVelocity < -30);
	}

	/// <summary>
	/// Rows: above the first ground, over the gap, high above the gap, and above the road turned
	/// 120°.
	/// </summary>
	[Theory]
	[InlineData(5, 0.5f, 0, true, false)]
	[InlineData(30, 0.5f, 0, false, false)]
	[InlineData(30, 3, 0, false, false)]
	[InlineData(5, 0.5f, 120, false, true)]
	public void MotorControllerFlagsFollowTheRaycastAndTheTurn(float x, float y, float angle, bool grounded, bool onRoof)
	{
		var car = ToLevel();
		car.transform.position = new Vector3(x, y, 0);
		car.transform.angle = angle;
		car.GetComponent<Rigidbody2D>().angularVelocity = 0;
		Play("wait 0.02");
		var motor = car.GetComponent<MotorController>();
		Assert.Equal((grounded, onRoof), (motor.isgrounded, motor.on_roof));
	}

	[Fact]
	public void RLiftsTheCarAlongItsOwnAxesOnlyOnItsRoof()
	{
		var car = ToLevel();
		car.transform.angle = 180;
		car.transform.position = new Vector3(30, 0.5f, 0);
		Play("hold R", "wait 0.02");
		// The 3 asks for equality to three decimal places.
		Assert.Equal(3.5f, car.transform.position.y, 3);
		Play("wait 0.1", "release R");
		Assert.Equal(3.5f, car.transform.position.y, 3);
		car.transform.angle = 0;
		Play("hold R", "wait 0.02");
		Assert.Equal(3.5f, car.transform.position.y, 3);
	}

	[Fact]
	public void TheCameraFollowsThePlayerAtItsOffsets()
	{
		var car = ToLevel();
		Play("hold gas", "wait 0.5");
		var camera = Camera.main.transform.position;
		Assert.Equal((car.transform.position.x + 2, car.transform.position.y + 2, -10f), (camera.x, camera.y, camera.z));
	}

	[Fact]
	public void EachCoinScoresOnceAndGoes()
	{
		ToLevel();
		var (c5, c25, c100) = (Find("Coin5c"), Find("Coin25c"), Find("Coin100c"));
		// Coins stand at x 8, 12 and 16, and each rise of the score, to 5, then 30, then 130, adds
		// one coin's value.
		Play("hold gas", "wait 2.1");
		Assert.Equal(5, ScoreSistemi.myScore);
		Assert.False(c5);
		Assert.Equal(new[] { "sound", "coinClip" }, Find("Coins").played);
		Play("release gas", "wait 0.7");
		Assert.Equal(30, ScoreSistemi.myScore);
		Assert.True(c25);
		Assert.Equal(new[] { "default", "coinClip" }, c25.played);
		Play("wait 2");
		Assert.Equal(130, ScoreSistemi.myScore);
		Assert.False(c25 || c100);
		Assert.Equal(new[] { "default", "coinClip" }, c100.played);
		// GameObject.Find matches the end of a path, so this names the text under Canvas_UI.
		Assert.Equal("130", Find("Canvas_UI/Score_Text").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void ScoreEkleAddsSavesAndCounts()
	{
		ToLevel();
		ScoreSistemi.ScoreEkle();
		Assert.Equal((10, 10), (ScoreSistemi.myScore, PlayerPrefs.GetInt("Coin")));
		Assert.Equal(1, Find("Canvas_UI").GetComponent<Manager_Game>().points);
		ScoreSistemi.myScore = 0;
		// Application.LoadLevel sets progress to 1, so the load happens on the next frame; two
		// frames are waited.
		Application.LoadLevel("Level 2");
		Play("wait 0.04");
		Assert.Equal(10, ScoreSistemi.myScore);
	}

	[Theory]
	[InlineData(40, 0)]
	[InlineData(120, 2)]
	[InlineData(150, 3)]
	public void TheFinishShowsTheStarsOnSchedule(int score, int stars)
	{
		var car = ToLevel();
		// The car box is 2 wide and the finish 1 wide at x 55, so they overlap once |x − 55| × 2 <
		// 3; one frame at 10 units a second moves 53.4 to 53.6, which already overlaps.
		car.transform.position = new Vector3(53.4f, 0.5f, 0);
		car.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
		ScoreSistemi.myScore = score;
		Play("wait 0.2");
		Assert.False(car);
		Play("wait 0.9");
		Assert.Null(Find("Canvas_UI"));
		Assert.NotNull(Find("StarMenu"));
		for (var second = 1; second <= 3; second++)
		{
			Play("wait 1");
			var shown = new[] { "Star1", "Star2", "Star3" }.Count(name => Find(name) != null);
			// One more star is expected each second, up to the row's stars.
			Assert.Equal(Math.Min(second, stars), shown);
		}
	}

	[Fact]
	public void ShootFiresFromShellAndBulletWithTheFlash()
	{
		ToLevel();
		Play("click Shoot", "wait 0.1");
		// Copies keep the prefab's name Rocket, while the prefab itself lies aside and is not
		// live; the two copies come from Shell and Bullet, each with a BulletScript.
		var rockets = Engine.Live<Transform>().Where(t => t.gameObject.name == "Rocket").ToList();
		Assert.Equal(2, rockets.Count);
		Assert.All(rockets, r => Assert.True(r.position.x > 2));
		Assert.True(GameObject.FindWithTag("Muzzle").GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void PauseAndResume()
	{
		var car = ToLevel();
		// Find sees live objects only, so null here means the panel is inactive or gone.
		Assert.Null(Find("PausePanel"));
		var parts = new[] { "Shell", "Bullet", "Muzzle" }.Select(GameObject.FindWithTag).ToList();
		Play("click Pause");
		Assert.Equal(0, Time.timeScale);
		// activeInHierarchy is checked on the held references because inactive parts are invisible
		// to Find.
		Assert.All(parts, p => Assert.False(p.activeInHierarchy));
		Assert.False(car.GetComponent<AudioSource>().enabled);
		Assert.True(Find("Pause").GetComponent<PauseMenu>().isPause);
		var resume = Find("PausePanel/Resume");
		Engine.Press(resume);
		Assert.Equal("DownClick", resume.GetComponent<SpriteRenderer>().sprite.name);
		Engine.Release(resume);
		Assert.Equal("UpClick", resume.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1, Time.timeScale);
		Assert.All(parts, p => Assert.True(p.activeInHierarchy));
		Assert.True(car.GetComponent<AudioSource>().enabled);
		Assert.False(Find("Pause").GetComponent<PauseMenu>().isPause);
		Assert.Null(Find("PausePanel"));
	}
}
