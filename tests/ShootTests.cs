/*
 * Tests aiming and shooting in a started hunt: swipes and drags turning the main camera within its
 * pitch clamp, a hit on the last target scoring and passing the level, each tag group's counter
 * slot, bullet time, and the image effects. Several tests call Hunt with a single species so that
 * Shoot's wait for a tag finds that animal in sight.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShootTests
{
	[Fact]
	public void SwipeAndMouseDragTurnTheCameraWithinItsLimits()
	{
		Game.Hunt();
		var cam = Game.Get("MainCamera").transform;
		// A NewSwipe moving 80 pixels right leaves yaw at 351; the swipe back leaves it there too,
		// while a Began-then-Moved drag of the same 80 pixels ends at yaw 0, modulo 360.
		Game.Do("touch Began 400 240", "MainCamera NewSwipe", "touch Stationary 480 240");
		Assert.Equal(351, cam.localEulerAngles.y, 2);
		Game.Do("touch Ended 480 240", "MainCamera NewSwipe", "touch Stationary 400 240");
		Assert.Equal(351, cam.localEulerAngles.y, 2);
		Game.Do("touch Began 400 240", "touch Moved 480 240");
		Assert.Equal(0, cam.localEulerAngles.y % 360, 2);
		// Dragging 120 pixels down moves the pitch no further than 20.
		Game.Do("touch Moved 480 120");
		Assert.Equal(20, cam.localEulerAngles.x, 2);
	}

	[Fact]
	public void PitchAbove180CountsAsNegativeBeforeTheClamp()
	{
		Game.Hunt();
		var cam = Game.Get("MainCamera").transform;
		// An Euler x of 350 counts as -10 and is kept; 300 counts as -60, is clamped to -20 and
		// reads back as 340.
		cam.localEulerAngles = new Vector3(350, 0, 0);
		Engine.Frame();
		Assert.Equal(350, cam.localEulerAngles.x, 2);
		cam.localEulerAngles = new Vector3(300, 0, 0);
		Engine.Frame();
		Assert.Equal(340, cam.localEulerAngles.x, 2);
	}

	[Fact]
	public void HittingTheLastTargetScoresUnlocksAndPasses()
	{
		Game.Hunt(1, "BEAR");
		// Firing with nothing in sight plays the camera's sound and leaves Money at 0.
		Game.Do("Manager buttPlug Fire");
		Assert.True(Game.Get<AudioSource>("MainCamera").isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("Money"));
		Game.Shoot("Bear");
		// Killing the only bear completes the objective: Level becomes 2, Money 100, Counter2 1/1,
		// with one Bullet clone; three seconds later the score shows 100 and the timer keeps its
		// message.
		Assert.Equal("Objective Completed", Game.Text("Timer"));
		Assert.True(Game.Get("PassMenu").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(100, PlayerPrefs.GetInt("Money"));
		Assert.Equal("1/1", Game.Text("Counter2"));
		Assert.Single(Game.Clones("Bullet"));
		Game.Do("wait 3");
		Assert.Equal("100", Game.Text("Score"));
		Assert.Equal("Objective Completed", Game.Text("Timer"));
	}

	[Theory]
	[InlineData(1, "GOAT", "Goat")]
	[InlineData(6, "LION", "Lion")]
	[InlineData(11, "STAG", "Stag")]
	public void EachTagGroupCountsIntoItsSlot(int level, string animal, string tag)
	{
		Game.Hunt(level, animal);
		Game.Shoot(tag);
		// Goat, lion and stag hits all land in Counter1, never in Counter2.
		Assert.StartsWith("1/", Game.Text("Counter1"));
		Assert.StartsWith("0/", Game.Text("Counter2"));
	}

	[Fact]
	public void ReplayingAnOlderLevelKeepsTheNewest()
	{
		Game.Open("Level Selection");
		PlayerPrefs.SetInt("Level", 3);
		Game.Do("Levels levelNum 1");
		Game.OnlySpawn("BEAR");
		Game.Do("wait 3", "Manager buttPlug Start");
		Game.Shoot("Bear");
		Assert.True(Game.Get("PassMenu").activeSelf);
		// Passing level 1 while Level is already 3 must not lower it.
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void BulletTimeKillsTheAnimalThenClearsUp()
	{
		Game.Hunt(1, "BEAR");
		var bear = Game.Shoot("Bear");
		// A hit sets timeScale to 0.1 and hides the Canvas; 0.2 seconds later the bear plays
		// 4LegsDeath and has stopped, fireworks are active, and the active BulletCamera moves each
		// frame; three seconds after that, the bear and bullets are gone and the Canvas is back.
		Assert.Equal(0.1f, Time.timeScale, 2);
		Assert.False(Game.Get("Canvas").activeSelf);
		Game.Do("wait 0.2");
		Assert.True(bear.animation.IsPlaying("4LegsDeath"));
		Assert.Equal(0, bear.GetComponent<carMovementScript>().carSpeed.z);
		Assert.Contains(Engine.Objects, o => o.name == "Fireworks" && o.activeInHierarchy);
		var orbit = Engine.Objects.Single(o => o.name == "BulletCamera" && o.activeInHierarchy).transform;
		var before = orbit.position;
		Engine.Frame();
		Assert.NotEqual(before, orbit.position);
		Game.Do("wait 3");
		Assert.DoesNotContain(bear, Engine.Objects);
		Assert.Empty(Game.Clones("Bullet"));
		Assert.True(Game.Get("Canvas").activeSelf);
	}

	[Fact]
	public void ImageEffectsBlitThroughTheirMaterials()
	{
		Game.Open("Level Selection");
		Game.Do("Levels levelNum 1", "wait 0.02");
		// The material Engine.Drawn reports for each camera must match its effect: the intro's
		// sepia shader, the main camera's vortex angle 50 and radius 0.4, and the bullet camera's
		// twirl radius 0.3.
		Assert.Same(Game.Get<SepiaToneEffect>("IntroCamera").shader, Engine.Drawn(Game.Get<Camera>("IntroCamera")).shader);
		Game.OnlySpawn("BEAR");
		Game.Do("wait 3", "Manager buttPlug Start");
		var vortex = Engine.Drawn(Game.Get<Camera>("MainCamera"));
		Assert.Equal(50, vortex.GetFloat("_Angle"));
		Assert.Equal(new Vector4(0.5f, 0.5f, 0.4f, 0.4f), vortex.GetVector("_CenterRadius"));
		Game.Shoot("Bear");
		Game.Do("wait 0.02");
		var twirl = Engine.Drawn(Engine.Objects.Single(o => o.name == "BulletCamera" && o.activeInHierarchy).GetComponent<Camera>());
		Assert.Equal(new Vector4(0.5f, 0.5f, 0.3f, 0.3f), twirl.GetVector("_CenterRadius"));
	}
}
