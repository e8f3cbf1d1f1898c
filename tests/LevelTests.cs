/*
 * Checks Level Selection: the locks follow the saved Level, the region buttons swap panels, and
 * picking a level saves its targets and time and loads its scene.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelSelectionShowsPanelsLocksAndLoadsTheLevel()
	{
		Game.Open("Level Selection");
		Assert.False(Game.Get("Lock1").activeSelf);
		Assert.True(Game.Get("Lock2").activeSelf);
		Game.Do("Levels buttPlug Africa");
		Assert.True(Game.Get("AfricaPanel").activeSelf);
		Game.Do("Levels buttPlug Alaska");
		Assert.False(Game.Get("AfricaPanel").activeSelf);
		Assert.True(Game.Get("AlaskaPanel").activeSelf);

		// Level 7 saves two rhinos and 180 seconds and loads Desert; Escape from Level Selection
		// returns to Menu.
		Assert.Contains("ad: interstitial loading", Game.Do("Levels levelNum 7"));
		Assert.Equal(7, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("Rhino"));
		Assert.Equal(180, PlayerPrefs.GetInt("Time"));
		Assert.Equal("Desert", Application.loadedLevelName);
		Engine.Load("Level Selection");
		Game.Do("key Escape");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LocksStopAtTheLastOfFifteenLevels()
	{
		Game.Open();
		// A saved Level of 20 is beyond the fifteen levels, yet Lock15 must still be off.
		PlayerPrefs.SetInt("Level", 20);
		Engine.Load("Level Selection");
		Assert.False(Game.Get("Lock15").activeSelf);
	}
}
