/*
 * Plays level scenes through taps, waits and direct messages, and checks the countdown label, the
 * home, pause and game-over panels, level completion and saved progress, and how sound and music
 * are kept apart. Each test starts from the Game base constructor's reset, so no progress is saved
 * and time runs at normal scale.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	/// <summary>
	/// Reads the countdown label, which the assertions compare as minutes and seconds.
	/// </summary>
	static string TimeShown { get { return Get<UILabel>("TimeLabel").text; } }

	[Fact]
	public void LevelKnowsItsNumberAndAnswersHomePauseAndRestart()
	{
		Load("L3");
		Assert.Equal(3, StaticVariables.currentLevel);
		Do("tap Home");
		Assert.True(Find("HomePanel").activeSelf);
		Assert.False(Find("controls").activeSelf);
		Do("tap No");
		Assert.False(Find("HomePanel").activeSelf);
		Assert.True(Find("controls").activeSelf);
		Do("tap Home", "tap Close");
		Assert.False(Find("HomePanel").activeSelf);
		Do("tap Pause", "tap Restart");
		Assert.Equal("L3", Application.loadedLevelName);
		Assert.False(Find("PausePanel").activeSelf);
		Do("tap Home", "tap Yes");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimerAndMusicAndResumeStartsBoth()
	{
		Load("L1");
		Do("tap Pause");
		string shown = TimeShown;
		Assert.False(Find("Main Camera").audio.isPlaying);
		Assert.Contains("ad: interstitial for Pause", Output);
		Do("wait 3");
		Assert.Equal(shown, TimeShown);
		Do("tap Resume", "wait 3");
		Assert.NotEqual(shown, TimeShown);
		Assert.True(Find("Main Camera").audio.isPlaying);
	}

	[Fact]
	public void TimerCountsDownAsMinutesAndSecondsThenGameOverOffersRetryAndPlay()
	{
		Load("L1");
		Do("wait 1");
		Assert.Equal("1:58", TimeShown);
		// The timer is set straight on the component: after 0.1 seconds, 75.5 falls to 75.4 and
		// shows as 1:15, with the fraction dropped.
		Get<TimerScores>("PanelScore").myTimer = 75.5f;
		Do("wait 0.1");
		Assert.Equal("1:15", TimeShown);
		// With one second left, a 1.5 second wait runs the timer out; the label stops at 0:00
		// rather than going negative.
		Get<TimerScores>("PanelScore").myTimer = 1;
		Do("wait 1.5");
		Assert.Equal("0:00", TimeShown);
		Assert.True(Find("GameOver").activeSelf);
		Assert.False(Find("controls").activeSelf);
		Assert.Contains("ad: video", Output);
		Do("tap Retry");
		// Retry removes the UnityAds object and shows Loading; the level reloads only after more
		// than a second.
		Assert.Null(Find("UnityAds"));
		Assert.True(Find("Loading").activeSelf);
		Do("wait 1.1");
		Assert.Equal("L1", Application.loadedLevelName);
		Assert.False(Find("GameOver").activeSelf);
		// With 0.1 seconds left, half a second reaches game over again, and Play from there leads
		// to Splash.
		Get<TimerScores>("PanelScore").myTimer = 0.1f;
		Do("wait 0.5", "tap Play", "wait 1.1");
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void KillTargetsCompleteLevelsAndL10EndsTheGame()
	{
		Load("L4");
		// L4 needs 5 kills, so 4 leaves the level unfinished; completing it saves Level 4.
		Find("Main Camera").SendMessage("setKilledValue", 4);
		Assert.False(Find("LevelComplete").activeSelf);
		Find("Main Camera").SendMessage("setKilledValue", 5);
		Assert.True(Find("LevelComplete").activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Load("L1");
		Find("Main Camera").SendMessage("setKilledValue", 2);
		Assert.True(Find("LevelComplete").activeSelf);
		// Completing L1 after L4 keeps the saved Level at 4, so replaying an earlier level does
		// not lower it.
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Load("L10");
		// Only output written after this point is checked for the video ad.
		int before = Output.Length;
		Find("Main Camera").SendMessage("setKilledValue", 5);
		Assert.True(StaticVariables.isGameComplete);
		Assert.False(Find("Next").activeSelf);
		Assert.False(Find("Next_CButton").activeSelf);
		Assert.DoesNotContain("ad: video", Output.Substring(before));
	}

	[Fact]
	public void SoundOffSilencesClicksAndEffectsWhileMusicFollowsItsOwnFlag()
	{
		// Here 1 means off: with both flags at 1 nothing prints "sound:" and the music stays
		// silent, and tapping Music sets the flag to 0 and starts it.
		PlayerPrefs.SetInt("sound", 1);
		PlayerPrefs.SetInt("music", 1);
		Load("L1");
		Do("tap Howl", "tap Pause");
		Assert.DoesNotContain("sound:", Output);
		Assert.False(Find("MusicObject").audio.isPlaying);
		Assert.False(Find("GamePlay").audio.isPlaying);
		Do("tap Music");
		Assert.True(Find("GamePlay").audio.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.DoesNotContain("sound:", Output);
	}

	[Fact]
	public void AttackSoundPausesTheMusicThenResumesIt()
	{
		Load("L1");
		// Attack sound 4 pauses the music, which plays again within 0.6 seconds.
		Get<MusicSoundState>("MusicObject").AudioCheckSound(4);
		Assert.Contains("sound: attack", Output);
		Assert.False(Find("MusicObject").audio.isPlaying);
		Do("wait 0.6");
		Assert.True(Find("MusicObject").audio.isPlaying);
	}
}
