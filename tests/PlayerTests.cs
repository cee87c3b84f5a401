/*
 * Checks the predator in L1: the howl's roar, joystick movement and turning, the kill that runs on
 * touching prey, completion after a second kill, and gravity over and off the terrain.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Game
{
	static Transform Lion { get { return Find("LION").transform; } }

	[Fact]
	public void HowlRoarsThenTheJoystickReturnsToIdle()
	{
		Load("L1");
		Do("tap Howl");
		Assert.Equal("roar", Clip("LION"));
		Assert.Contains("sound: howl", Output);
		Do("wait 2.1");
		Assert.Equal("idle", Clip("LION"));
	}

	[Fact]
	public void JoystickMovesAndTurnsThePredator()
	{
		Load("L1");
		Do("stick 1 0", "wait 1");
		// A full right stick for one second moves x to about 12 and turns the yaw to 90, roughly
		// 12 units a second.
		Assert.Equal(12, Lion.position.x, 0);
		Assert.Equal(90, Lion.eulerAngles.y, 0);
		Assert.Equal("run", Clip("LION"));
		Do("stick 0 0", "wait 0.2");
		Assert.Equal("idle", Clip("LION"));
	}

	[Fact]
	public void TouchingPreyRunsTheKillWhileTheJoystickHoldsStill()
	{
		Load("L1");
		Do("stick 0 1", "wait 5");
		Assert.Equal("50", Get<UILabel>("ScoreLabel").text);
		Assert.True(Get<Camera>("VideoCam").enabled);
		Assert.False(Get<Camera>("Main Camera").enabled);
		// During the kill VideoCam takes over, time runs at a fifth of normal and the Stag's
		// pointer draws nothing.
		Assert.Equal(0.2f, Time.timeScale);
		Assert.Empty(Find("Stag").drawn);
		float z = Lion.position.z;
		Vector3 zebra = Find("Zebra").transform.position;
		Do("wait 4");
		// The stick still points forward, yet z holds while the kill plays.
		Assert.Equal(z, Lion.position.z);
		Assert.Equal("death", Clip("Zebra"));
		Assert.True(Find("Zebra").transform.FindChild("khoon").gameObject.activeSelf);
		Do("wait 7");
		Assert.True(Get<Camera>("Main Camera").enabled);
		Assert.Equal(1f, Time.timeScale);
		// Afterwards camera and time return to normal and the lion moves on, while the dead zebra
		// stays where it fell.
		Assert.True(Lion.position.z > z);
		Assert.Equal(zebra.z, Find("Zebra").transform.position.z);
	}

	[Fact]
	public void SecondKillCompletesL1AndNextLoadsL2()
	{
		Load("L1");
		Do("stick 0 1", "wait 25");
		Assert.True(Find("LevelComplete").activeSelf);
		Assert.False(Find("PanelTime").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		string shown = Get<UILabel>("TimeLabel").text;
		Do("wait 2");
		Assert.Equal(shown, Get<UILabel>("TimeLabel").text);
		Do("tap Next");
		Assert.Equal("L2", Application.loadedLevelName);
	}

	[Fact]
	public void GravityLandsOnTheTerrainAndFallsWhereThereIsNone()
	{
		Load("L1");
		Lion.position = new Vector3(0, 5, 0);
		Do("wait 1");
		Assert.InRange(Lion.position.y, 0, 0.6f);
		Lion.position = new Vector3(250, 0, 0);
		Do("wait 1");
		// At x 250 no terrain lies below, so the lion keeps falling, to about -15 after one
		// second.
		Assert.Equal(-15, Lion.position.y, 0);
	}
}
