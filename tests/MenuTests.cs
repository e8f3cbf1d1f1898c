/*
 * Walks the main Menu from a fresh start: the splash goes after three seconds, the sound buttons
 * save 0 or 1 under Sound and swap the music and icons, Escape opens the quit box, Play loads Gun
 * Selection, and Yes prints quit and sets Engine.HasQuit.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuShowsSplashMoneySoundQuitBoxAndStorePages()
	{
		Game.Open();
		Assert.True(Game.Get("Splash").activeSelf);
		Assert.Equal("1000", Game.Text("Money"));
		Game.Do("wait 3");
		Assert.False(Game.Get("Splash").activeSelf);

		Assert.Contains("ad: interstitial shown", Game.Do("Menu buttPlug Sound On"));
		// Sound is read with a default of 1, so reading 0 shows the value was written.
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		Assert.False(Game.Get("Music").activeSelf);
		Assert.True(Game.Get("SoundOff").activeSelf);
		Game.Do("Menu buttPlug Sound Off");
		Assert.True(Game.Get("Music").activeSelf);
		Assert.True(Game.Get("SoundOn").activeSelf);

		Game.Do("key Escape");
		Assert.True(Game.Get("QuitBox").activeSelf);
		Game.Do("Menu buttPlug No");
		Assert.False(Game.Get("QuitBox").activeSelf);
		Assert.StartsWith("open https://", Game.Do("Menu buttPlug Plug 2"));

		Game.Do("Menu buttPlug Play");
		Assert.Equal("Gun Selection", Application.loadedLevelName);
		Engine.Load("Menu");
		Assert.Equal("quit\n", Game.Do("Menu buttPlug Yes"));
		Assert.True(Engine.HasQuit);
	}
}
