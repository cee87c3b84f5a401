/*
 * Checks prey in L1: fleeing and settling as the predator nears and leaves, running a path
 * backward, the background herd's path, and the pointers and arrow drawn toward prey.
 */
using UnityEngine;
using Xunit;

public class PreyTests : Game
{
	[Fact]
	public void PreyFleesWhenThePredatorComesNearAndStopsWhenItIsFar()
	{
		Load("L1");
		VicinityCheck zebra = Get<VicinityCheck>("Zebra");
		// ScareDist rises from 30 to 50 while the zebra flees and returns to 30 when it settles.
		Assert.Equal(30, zebra.ScareDist);
		Do("stick 0 1", "wait 1.5");
		Assert.Equal(50, zebra.ScareDist);
		Assert.Equal("run", Clip("Zebra"));
		Assert.True(Find("Zebra").audio.isPlaying);
		Assert.True(Find("Zebra").transform.position.z > 40);
		Do("stick 0 -1", "wait 4");
		Assert.Equal(30, zebra.ScareDist);
		Assert.Equal("idle", Clip("Zebra"));
		Assert.False(Find("Zebra").audio.isPlaying);
	}

	[Fact]
	public void PreyWithThePredatorInFrontRunsItsPathBackward()
	{
		Load("L1");
		Do("stick 0 -1", "wait 3");
		Assert.InRange(Get<VicinityCheck>("Zebra2").percentage, 0.9f, 1f);
		Assert.Equal("run", Clip("Zebra2"));
	}

	[Fact]
	public void BackgroundRunnerLoopsItsPath()
	{
		Load("L1");
		Do("wait 12");
		Assert.Equal("Running Stag", Clip("Herd"));
		// Twelve seconds in, the herd's percentage sits between 0.05 and 0.1, near the start of
		// its path.
		Assert.InRange(Get<AnimalRunning>("Herd").percentage, 0.05f, 0.1f);
	}

	[Fact]
	public void PointerMarksVisiblePreyAndPointsToThePreyOffScreen()
	{
		Load("L1");
		// The stub screen is 800 wide, so 400 is the centre: prey off to the right draws past 700,
		// to the left under 100, and Zebra2 low, below 400.
		Assert.Equal(400, Find("Zebra").drawn[0].position.x, 0);
		Assert.True(Find("Stag").drawn[0].position.x > 700);
		Assert.True(Find("Bear").drawn[0].position.x < 100);
		Assert.True(Find("Zebra2").drawn[0].position.y > 400);
	}

	[Fact]
	public void ArrowTestTurnsTheArrowToTheLeftEdge()
	{
		Load("L1");
		Get<arrowTest>("arrowTest").goTarget = Find("Bear").transform;
		Do("wait 0.1");
		Drawing arrow = Find("arrowTest").drawn[0];
		Assert.Equal(0, arrow.position.x);
		// The bear lies off to the left, so the arrow is drawn at x 0 and turned 180 degrees.
		Assert.Equal(180, arrow.angle);
	}
}
