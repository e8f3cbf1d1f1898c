/*
 * Tests Gun Selection: the first rifle's label, class and power, refusing to select a locked gun,
 * buying for 500 of the starting 1000 and equipping it, refusing a purchase for lack of money,
 * Next wrapping round, and Select loading Level Selection.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void ShopBuysEquipsAndSelectsRifles()
	{
		Game.Open("Gun Selection");
		Assert.Equal("halo sniper ($500)", Game.Text("GunName"));
		Assert.Equal("CLASS : Sniper", Game.Text("GunClass"));
		Assert.Equal(40, Game.Get<UnityEngine.UI.Slider>("Power").value);
		Game.Do("Shop buttPlug Select");
		Assert.Equal("Gun is Locked!", Game.Text("ErrorMessage"));
		Game.Do("Shop buttPlug Close", "Shop buttPlug Buy", "wait 2");
		Assert.False(Game.Get("Error").activeSelf);
		Assert.Equal(500, PlayerPrefs.GetInt("Money"));
		Assert.Equal("halo sniper", PlayerPrefs.GetString("Gun"));
		// The Money label reads 900 two seconds after buying and 500 ten seconds later, while the
		// saved value drops to 500 at once.
		Assert.Equal("900", Game.Text("Money"));
		Game.Do("wait 10");
		Assert.Equal("500", Game.Text("Money"));

		Game.Do("Shop buttPlug Next", "Shop buttPlug Buy");
		Assert.Equal("Not Enough Money!", Game.Text("ErrorMessage"));
		Assert.Equal(0, PlayerPrefs.GetInt("bolt rifle"));
		Game.Do("key Escape");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void NextWrapsToTheFirstRifleWhichSelectUses()
	{
		Game.Open("Gun Selection");
		PlayerPrefs.SetInt("halo sniper", 1);
		// Three Nexts lead back to halo sniper, which is unlocked by hand here so that Select goes
		// ahead.
		Game.Do("Shop buttPlug Next", "Shop buttPlug Next", "Shop buttPlug Next");
		Assert.Equal("halo sniper ($500)", Game.Text("GunName"));
		Assert.False(Game.Get("heavy rifle").activeSelf);
		Game.Do("Shop buttPlug Select");
		Assert.Equal("Level Selection", Application.loadedLevelName);
	}
}
