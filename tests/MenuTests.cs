/*
 * Drives the menu scenes: main-menu settings, links and start, wolf browsing within its range,
 * level-selection paging and ads, and how the saved Level value locks level buttons.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void MainMenuTogglesSettingsAndLinksAndStarts()
	{
		Load("MainMenu");
		float yaw = Find("Main Camera").transform.eulerAngles.y;
		Do("tap Settings");
		Assert.True(Find("SettingLayer").activeSelf);
		Do("tap Music", "tap Sound", "tap More", "tap Rate", "wait 2");
		Assert.Equal("musicoff", Get<UIButton>("Music").normalSprite);
		Assert.False(Find("Menu").audio.isPlaying);
		Assert.Equal("soundoff", Get<UIButton>("Sound").normalSprite);
		Assert.Contains("open URL: " + AdNetworkID_Android.MORE_APPS_URL, Output);
		Assert.Contains("open URL: " + AdNetworkID_Android.Rate_US_URL, Output);
		// The menu camera keeps turning: over these taps and two seconds its yaw drops by about 2
		// degrees, and adding 360 before the modulo keeps the difference positive across the wrap.
		Assert.InRange((yaw - Find("Main Camera").transform.eulerAngles.y + 360) % 360, 1.9f, 2.2f);
		Do("tap Settings");
		Assert.False(Find("SettingLayer").activeSelf);
		Do("tap Start");
		Assert.Equal("WolfSelection", Application.loadedLevelName);
	}

	[Fact]
	public void WolfSelectionBrowsesWithinItsRangeAndPlays()
	{
		Load("WolfSelection");
		Assert.False(Find("Prev").activeSelf);
		// Nine taps are enough to reach the last wolf, where Next hides, and nine back return to
		// the first, where Prev hides.
		for (int i = 0; i < 9; i++)
			Do("tap Next");
		Assert.False(Find("Next").activeSelf);
		for (int i = 0; i < 9; i++)
			Do("tap Prev");
		Assert.False(Find("Prev").activeSelf);
		Assert.True(Find("Next").activeSelf);
		Do("tap Play");
		Assert.Contains("sound: howl", Output);
		Assert.Equal("howl", Clip("Wolf"));
		Assert.False(Find("Next").activeSelf);
		// Loading appears about three seconds after Play, and level selection loads 1.2 seconds
		// later.
		Do("wait 3");
		Assert.True(Find("Loading").activeSelf);
		Do("wait 1.2");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionPagesShowsAdsAndGoesBack()
	{
		Load("LevelSelection");
		Assert.Contains("ad: banner for LevelSelection", Output);
		Assert.Contains("ad: interstitial for LevelSelection", Output);
		Do("tap Next", "wait 1.5");
		// Next slides both pages 3 units left over 1.5 seconds, Page2 from 3 to 0; Prev slides
		// them back.
		Assert.Equal(-3, Find("Page1").transform.position.x, 2);
		Assert.Equal(0, Find("Page2").transform.position.x, 2);
		Assert.True(Find("Prev").activeSelf);
		Do("tap Prev", "wait 1.5");
		Assert.Equal(0, Find("Page1").transform.position.x, 2);
		Assert.Equal(3, Find("Page2").transform.position.x, 2);
		Do("tap Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// With 0 saved only level 1 opens; with 3, level 2 opens while 5 and 10 stay locked; with 9,
	/// level 10 opens. A null refused skips the locked tap.
	/// </summary>
	[Theory]
	[InlineData(0, "2-lock", "10-lock", "2", "1")]
	[InlineData(3, "2", "10-lock", "5", "2")]
	[InlineData(9, "2", "10", null, "10")]
	public void SavedLevelSetsLockSpritesAndWhichButtonLoads(int saved, string sprite2, string sprite10, string refused, string loads)
	{
		PlayerPrefs.SetInt("Level", saved);
		Load("LevelSelection");
		Assert.Equal(sprite2, Get<UIButton>("2").normalSprite);
		Assert.Equal(sprite10, Get<UIButton>("10").normalSprite);
		if (refused != null)
		{
			Do("tap " + refused);
			Assert.Equal("LevelSelection", Application.loadedLevelName);
		}
		Do("tap " + loads);
		Assert.Equal("L" + loads, Application.loadedLevelName);
	}
}
