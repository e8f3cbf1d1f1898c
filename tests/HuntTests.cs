/*
 * Tests of a started hunt, each driven through the Game helper: Open or Hunt clears the saved
 * prefs and starts the game again, Do feeds text commands and returns what they print, and "wait"
 * advances the engine's frames. The tests cover the intro handing over to the hunt, the car and
 * animal movers, the countdown running out, the in-game buttons, the slow-time Focus, firing, and
 * the tilt-driven Buggy. The engine, Time and PlayerPrefs are static and shared, so each test
 * opens the game afresh rather than building on an earlier one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HuntTests
{
	/// <summary>
	/// The four in-game buttons: hidden during the intro and on the failure menu, shown once the
	/// hunt has started.
	/// </summary>
	static readonly string[] Buttons = { "ZoomButton", "ShootButton", "PauseButton", "FocusButton" };

	[Fact]
	public void HuntStartsWithIntroThenMainCameraObjectivesAndCountdown()
	{
		Game.Open("Level Selection");
		Game.Do("Levels levelNum 1");
		Assert.True(Game.Get("IntroCamera").activeSelf);
		Assert.Equal("Hunt 1 Black Bear, \nin under 60 secs", Game.Text("Objective"));
		Assert.All(Buttons, b => Assert.False(Game.Get(b).activeSelf));
		Game.Do("wait 3");
		Assert.False(Game.Get("IntroCamera").activeSelf);
		Assert.True(Game.Get("MainCamera").activeSelf);
		Assert.True(Game.Get("halo sniper").activeInHierarchy);
		// Each counter slot reads hits over targets; on level 1 only the middle slot has a target,
		// 0/1 for the single bear.
		Assert.Equal(new[] { "0/0", "0/1", "0/0" }, new[] { "Counter1", "Counter2", "Counter3" }.Select(Game.Text));
		Game.Do("Manager buttPlug Start", "wait 2");
		Assert.False(Game.Get("ObjectiveMenu").activeSelf);
		Assert.All(Buttons, b => Assert.True(Game.Get(b).activeSelf));
		// The countdown starts from the objective's 60 seconds, so two seconds after Start it
		// reads 58.
		Assert.Equal("58", Game.Text("Timer"));
	}

	[Fact]
	public void CarSpeedsUpAlongTheRoadAndStops()
	{
		Game.Hunt();
		var car = Game.Get<carMovementScript>("Car");
		// FocusU sets the car going; three seconds later it must be heading for node 2 and have
		// turned to a yaw between 30 and 150 degrees.
		Game.Do("Manager buttPlug FocusU", "wait 3");
		Assert.Equal("2", car.target.name);
		Assert.InRange(car.transform.localEulerAngles.y, 30, 150);
		Game.Do("wait 2");
		// Two seconds later its speed has built up to 0.2 on z, checked to three decimals.
		Assert.Equal(0.2f, car.carSpeed.z, 3);
		Game.Do("Manager buttPlug FocusD", "wait 3");
		// FocusD brings it to a full stop, and a stopped car must not drift over a further second.
		Assert.Equal(0, car.carSpeed.z);
		var stopped = car.transform.position;
		Game.Do("wait 1");
		Assert.Equal(stopped, car.transform.position);
	}

	[Fact]
	public void AnimalsSpawnUpToTheCapAndWalkTheirPaths()
	{
		Game.Open("Level Selection");
		Game.Do("Levels levelNum 1");
		// The manager's animals are inactive templates; what spawns are clones named with
		// "(Clone)", which Game.Clones finds.
		Assert.All(Game.Get<spawnManagerScript>("Manager").animals, a => Assert.False(a.activeSelf));
		Game.OnlySpawn("BEAR");
		Game.Do("wait 10");
		var bears = Game.Clones("BEAR");
		// Ten seconds of spawning gives exactly three bears, the cap this test checks.
		Assert.Equal(3, bears.Length);
		var walker = bears[0].GetComponent<carMovementScript>();
		var seen = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 10; i++) { Game.Do("wait 1"); seen.Add(walker.target.name); }
		// Over ten one-second samples, the first bear's target must take four different node
		// names, so it keeps walking along its path.
		Assert.Equal(4, seen.Count);
	}

	[Fact]
	public void TimeRunningOutShowsFailure()
	{
		Game.Open();
		// Setting Bear and Time by hand and loading Snow skips Level Selection and gives a
		// two-second hunt for one bear.
		PlayerPrefs.SetInt("Bear", 1);
		PlayerPrefs.SetInt("Time", 2);
		Engine.Load("Snow");
		Game.Do("wait 3", "Manager buttPlug Start", "wait 1");
		// One second after Start time is not yet out; two seconds later the failure menu shows and
		// the buttons are hidden.
		Assert.False(Game.Get("FailureMenu").activeSelf);
		Game.Do("wait 2");
		Assert.True(Game.Get("FailureMenu").activeSelf);
		Assert.All(Buttons, b => Assert.False(Game.Get(b).activeSelf));
	}

	[Fact]
	public void InGameButtons()
	{
		Game.Hunt();
		var cam = Game.Get<Camera>("MainCamera");
		// The first Zoom narrows the view to 20 degrees, shows the scope and hides the rifle; the
		// second restores 60 and the rifle.
		Game.Do("Manager buttPlug Zoom");
		Assert.Equal(20, cam.fieldOfView);
		Assert.True(Game.Get("Scope").activeSelf);
		Assert.False(Game.Get("halo sniper").activeSelf);
		Game.Do("Manager buttPlug Zoom");
		Assert.Equal(60, cam.fieldOfView);
		Assert.True(Game.Get("halo sniper").activeSelf);

		Game.Do("Manager buttPlug Pause");
		Assert.True(Game.Get("PauseMenu").activeSelf);
		// Pause must bring timeScale below 0.001; Resume must restore exactly 1.
		Assert.True(Time.timeScale < 0.001f);
		Game.Do("Manager buttPlug Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Get("PauseButton").activeSelf);

		Game.Do("Manager buttPlug Critical No");
		Assert.True(Game.Get("PassMenu").activeSelf);
		Game.Do("Manager buttPlug Release");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Get("ShootButton").activeSelf);
		// CriticalMenu is switched on by hand so that Critical Yes has a menu to close.
		Game.Get("CriticalMenu").SetActive(true);
		Game.Do("Manager buttPlug Critical Yes");
		Assert.False(Game.Get("CriticalMenu").activeSelf);
		Assert.StartsWith("open https://", Game.Do("Manager buttPlug Rate"));

		// Replay shows an interstitial ad and reloads Snow, the scene level 1 plays in, reopening
		// the objective menu; Quit returns to Level Selection.
		Assert.Contains("ad: interstitial shown", Game.Do("Manager buttPlug Replay"));
		Assert.True(Game.Get("ObjectiveMenu").activeSelf);
		Assert.Equal("Snow", Application.loadedLevelName);
		Game.Do("Manager buttPlug Quit");
		Assert.Equal("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void FocusSlowsTimeForItsDelay()
	{
		Game.Hunt();
		// Activating Focus drops timeScale to 0.3; it is still on after six seconds and off after
		// seven, with timeScale back at 1.
		Game.Do("Focus SetActive true");
		Assert.Equal(0.3f, Time.timeScale);
		Game.Do("wait 6");
		Assert.True(Game.Get("Focus").activeSelf);
		Game.Do("wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Game.Get("Focus").activeSelf);
	}

	[Fact]
	public void FireLeavesAShellAtTheGunTip()
	{
		Game.Hunt();
		// A touch drag followed by "Manager fire" must leave exactly one Shell clone, placed at
		// the GunTip and facing its way, with x compared to three decimals.
		Game.Do("touch Began 400 240", "touch Moved 480 240", "Manager fire");
		var tip = Game.Get("GunTip").transform;
		var shell = Game.Clones("Shell").Single().transform;
		Assert.True(Vector3.Distance(tip.position, shell.position) < 0.001f);
		Assert.Equal(tip.forward.x, shell.forward.x, 3);
	}

	[Fact]
	public void BuggyIsPushedFasterAndKeepsTheTilt()
	{
		Game.Hunt();
		var buggy = Game.Get("Buggy").transform;
		float z0 = buggy.position.z;
		Game.Do("wait 1");
		float z1 = buggy.position.z;
		// Position is sampled before and after a second, then again after a tilt and another
		// second; the buggy must move forward and cover more ground in the tilted second, and it
		// keeps the tilt's z unchanged.
		Game.Do("tilt 0.1 0.2 -0.9", "wait 1");
		Assert.True(buggy.position.z - z1 > z1 - z0 && z1 > z0);
		Assert.Equal(-0.9f, Game.Get<newAccScript>("Buggy").accelerometer.z);
	}
}
