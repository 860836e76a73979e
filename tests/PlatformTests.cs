/*
 * Each test starts one of the platform levels and checks the runner's grounding, jumps, coins,
 * rides on moving platforms, stops, the level end and the screen taps that load the next level.
 */
using UnityEngine;
using Xunit;
using static Game;

public class PlatformTests {
	static MovementPlayer Runner { get { return Get<MovementPlayer> ("Player"); } }

	[Fact]
	public void RunnerJumpsRidesPlatformsCollectsCoinsAndCompletesTheLevel () {
		Start ("Level1");
		Do ("wait 1");
		Assert.Equal (10, Z ("Player"), 0.1);
		Do ("collide Player Ground");
		Assert.True (Runner.grounded);
		Do ("tap");
		Assert.False (Runner.grounded);
		Do ("trigger Player Item_Coin_A", "wait 0.1");
		Assert.Equal (1, Runner.score);
		// Touching movecollider parents the runner to it, and its z stays put while riding. A tap
		// detaches it and running resumes.
		Do ("collide Player movecollider", "wait 1");
		Assert.Equal ("movecollider", Obj ("Player").transform.parent.name);
		float z = Z ("Player");
		Do ("wait 1");
		Assert.Equal (z, Z ("Player"));
		Do ("tap", "wait 1");
		Assert.Null (Obj ("Player").transform.parent);
		Assert.True (Z ("Player") > z + 9);
		Until (() => Runner.gameOver, 20);
		Assert.True (Z ("Player") >= 150 && !Runner.start);
		Assert.Contains ("Level Completed", output.ToString ());
		// The third of the seven buttons, in screen points (y up).
		Do ("tap 360 312", "wait 0.1");
		Assert.Equal ("Level3", Engine.LevelName);
	}

	[Fact]
	public void TileColliderStopsTheRunnerAndWaterEndsTheGame () {
		Start ("Level2");
		// TileCollider halts the runner until it touches Ground again.
		Do ("wait 0.1", "trigger Player TileCollider");
		float z = Z ("Player");
		Do ("wait 1");
		Assert.Equal (z, Z ("Player"));
		Do ("collide Player Ground", "wait 1");
		Assert.True (Z ("Player") > z + 9);
		Do ("trigger Player Water");
		Assert.True (Runner.gameOver);
		Assert.Null (Obj ("Main Camera").transform.parent);
		Do ("tap 360 400", "wait 0.1");
		Assert.Equal ("Level1", Engine.LevelName);
	}
}
