/*
 * Each test starts the ArcharRun level and checks one part of the run: speed, lanes and jumps, the
 * laid track, pickups and their timers, arrows and zombies, deaths with the save-me choice,
 * scoring, and pausing and leaving. The properties below look up their components again on every
 * use, so they follow whatever level Start has just loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RunTests {
	/// <summary>
	/// Rider and X read the spinScene object and Archer reads archer, while Score and Path are two
	/// components of the same General Script object.
	/// </summary>
	static player Rider { get { return Get<player> ("spinScene"); } }
	static PlayerScript Archer { get { return Get<PlayerScript> ("archer"); } }
	static ScoreGame Score { get { return Get<ScoreGame> ("General Script"); } }
	static PathGeneration Path { get { return Get<PathGeneration> ("General Script"); } }
	static float X { get { return Obj ("spinScene").transform.position.x; } }

	static float Distance (GameObject a, string b) {
		return Vector3.Distance (a.transform.position, Obj (b).transform.position);
	}

	[Fact]
	public void RiderRunsForwardChangesLaneJumpsAndLands () {
		Start ("ArcharRun");
		Do ("wait 1");
		// The first frame moves at speed 0, before the base speed is taken.
		Assert.Equal (20 - 20 / 30f, Z ("spinScene"), 0.01);
		// The stored base speed reads 21 after one second, which matches the per-second score of
		// 21 checked in the score test.
		Assert.Equal (21, Rider.PrevoiusSpeedHorse);
		Do ("swipe right", "wait 0.5");
		Assert.Equal (3.2, X, 0.01);
		Do ("swipe up", "wait 0.1");
		Assert.False (Rider.grounded);
		Assert.Equal (6, Get<Rigidbody> ("archer").velocity.y);
		Assert.False (Get<AudioSource> ("AudioHorseRunning").isPlaying);
		Do ("collide Horse StraightTile");
		Assert.True (Rider.grounded);
		Assert.True (Get<AudioSource> ("AudioHorseRunning").isPlaying);
	}

	[Fact]
	public void LanesSnapAtTheSideAndASwipeFromTheOtherSideReturnsToTheCentre () {
		Start ("ArcharRun");
		Do ("wait 0.1", "swipe left", "wait 0.5");
		// The lanes are at -3.2, 0 and 3.2. A swipe past the edge keeps the rider where it is, and
		// a swipe back returns it to 0.
		Assert.Equal (-3.2, X, 0.01);
		Do ("swipe left", "wait 0.5");
		Assert.Equal (-3.2, X, 0.01);
		Do ("swipe right", "wait 0.5");
		Assert.Equal (0, X);
		Do ("swipe right", "wait 0.5", "swipe left", "wait 0.5");
		Assert.Equal (0, X);
	}

	[Fact]
	public void JumpOncePerLandingAndBaseSpeedStopsAtForty () {
		Start ("ArcharRun");
		Do ("wait 0.1", "swipe up", "wait 0.1");
		var body = Get<Rigidbody> ("archer");
		// Zeroing the velocity shows that a second jump before landing does nothing.
		body.velocity = Vector3.zero;
		Do ("swipe up", "wait 0.1");
		Assert.Equal (0, body.velocity.y);
		Do ("collide Horse StraightTile", "swipe up", "wait 0.1");
		Assert.Equal (6, body.velocity.y);
		Rider.PrevoiusSpeedHorse = 39;
		Do ("wait 30");
		Assert.Equal (40, Rider.speed);
	}

	[Fact]
	public void TrackStartsStraightAndFollowsEachStraightPickWithThePlainTile () {
		Start ("ArcharRun");
		Do ("wait 0.1");
		Assert.Equal (6, Tiles ().Count (t => t.name == "dungeon_straight(Clone)"));
		Assert.NotNull (Obj ("GemsStraight(Clone)"));
		var kinds = new System.Collections.Generic.HashSet<string> ();
		// Sixty half-second steps cover 30 seconds. Each step rechecks the spacing and that every
		// hurdle, zombie or corridor-hurdle tile is followed by the plain corridor tile.
		for (int step = 0; step < 60; step++) {
			Do ("wait 0.5");
			GameObject[] tiles = Tiles ();
			AssertSpacing (tiles);
			for (int i = 0; i + 1 < tiles.Length; i++) {
				kinds.Add (tiles [i].tag);
				if (tiles [i].name == "dungeon_hurdle(Clone)" || tiles [i].name == "dungeon_zombie(Clone)" || tiles [i].name == "dungeon_corridor_hurdle(Clone)")
					Assert.Equal ("dungeoncorridor_1(Clone)", tiles [i + 1].name);
			}
		}
		Assert.Equal (3, kinds.Count);
	}

	[Fact]
	public void PickupsArePlacedOnceTheirTimersHaveRun () {
		Start ("ArcharRun");
		// Each pickup appears only after its timer: the magnet after 20 s, the speedup after 30 s,
		// the multiplier after 35 s and save-me after 250 s. That is why the last wait is allowed
		// 400 s.
		Until (() => Obj ("Magnet(Clone)") != null);
		Assert.True (Time.time > 20);
		Until (() => Obj ("Speedup(Clone)") != null);
		Assert.True (Time.time > 30);
		Until (() => Obj ("Multiplier(Clone)") != null);
		Assert.True (Time.time > 35);
		Until (() => Obj ("SaveMe(Clone)") != null, 400);
		Assert.True (Time.time > 250);
		Do ("trigger archer SaveMe");
		// Keys start at 5, as the Keys label shows, so picking up SaveMe makes 6.
		Assert.Equal (6, PlayerPrefs.GetInt ("keys"));
	}

	[Fact]
	public void ArrowLeavesTheHandAfterTheSoundAndKillsTheZombieItClaims () {
		Start ("ArcharRun");
		Until (() => Tagged ("Zombie").Length > 0);
		GameObject zombie = GameObject.FindGameObjectWithTag ("Zombie");
		// No arrow exists 0.2 s after the send, and by 0.3 s it sits at the right hand. A further
		// 0.1 s later the zombie's tag has become ZombieKill.
		Do ("send spinScene ArrowFunction", "wait 0.2");
		Assert.Null (Obj ("Arrow(Clone)"));
		Do ("wait 0.1");
		Assert.Equal (0, Distance (Obj ("Arrow(Clone)"), "RightHand"), 3);
		Do ("wait 0.1");
		Assert.Equal ("ZombieKill", zombie.tag);
		Do ("trigger Arrow(Clone) ZombieKill", "wait 0.1");
		Assert.Null (Obj ("Arrow(Clone)"));
		Assert.True (zombie.animation.IsPlaying ("die"));
		Do ("wait 1.7");
		// The check uses == because the reference is still held here; a destroyed object is
		// expected to compare equal to null.
		Assert.True (zombie == null);
	}

	[Fact]
	public void ArrowsAreRateLimitedAndFlyOnWithNoZombie () {
		Start ("ArcharRun");
		// The first two sends come together and the third comes 0.5 s later, and only one arrow
		// results. The fourth, sent 1 s after the first, makes a second arrow, so the refusal
		// window lies between 0.5 and 1 s.
		Do ("wait 0.1", "send spinScene ArrowFunction", "send spinScene ArrowFunction", "wait 0.5", "send spinScene ArrowFunction", "wait 0.5");
		Assert.Single (Engine.Objects, g => g.name == "Arrow(Clone)");
		Do ("send spinScene ArrowFunction", "wait 0.5");
		Assert.Equal (2, Engine.Objects.Count (g => g.name == "Arrow(Clone)"));
		Do ("wait 3");
		Assert.Null (Obj ("Arrow(Clone)"));
	}

	[Fact]
	public void ZombieWalksIsLeftBehindOrAttacksAndKillsTheArcherOnTouchingTheHorse () {
		Start ("ArcharRun");
		// From the right lane the first zombie is only walked past, and it is removed 2.1 s after
		// the archer gets 20 units ahead of it.
		Do ("wait 0.1", "swipe right");
		Until (() => Tagged ("Zombie").Length > 0);
		GameObject passed = GameObject.FindGameObjectWithTag ("Zombie");
		Do ("wait 0.1");
		Assert.True (passed.animation.IsPlaying ("walk1"));
		Until (() => Z ("archer") > passed.transform.position.z + 20);
		Do ("wait 2.1");
		Assert.True (passed == null);
		// Two left swipes take the rider from the right lane through the centre to the left lane,
		// where a zombie is expected to attack within 5 units.
		Do ("swipe left", "swipe left");
		GameObject zombie = null;
		Until (() => (zombie = Tagged ("Zombie").FirstOrDefault (g => g.animation.IsPlaying ("attack2"))) != null);
		Assert.True (Distance (zombie, "archer") < 5);
		Do ("trigger Horse Zombie");
		Assert.True (Rider.ArcherDie);
		Assert.Null (Obj ("archer").transform.parent);
		Assert.True (Get<Animation> ("archer").IsPlaying ("die2"));
		Assert.True (Get<AudioSource> ("AudioPlayerDeath").isPlaying);
	}

	[Fact]
	public void SaveMeRevivesFromAZombieAndABoostedHorseMeetsZombiesUnharmed () {
		Start ("ArcharRun");
		Do ("wait 0.1", "swipe left");
		GameObject zombie = null;
		Until (() => (zombie = Tagged ("Zombie").FirstOrDefault (g => Distance (g, "archer") < 5)) != null);
		Do ("trigger Horse Zombie", "send General Script SaveMeFunction", "wait 0.1");
		Assert.False (Rider.ArcherDie || Get<HorseScript> ("Horse").Die);
		Assert.False (zombie.activeSelf);
		Until (() => Obj ("Speedup(Clone)") != null);
		Do ("trigger Horse Speedup");
		Until (() => Tagged ("Zombie").Any (g => Distance (g, "archer") < 5));
		Do ("trigger Horse Zombie");
		Assert.False (Rider.ArcherDie);
	}

	[Fact]
	public void HurdleDeathShowsSaveMeForFourSecondsThenTheDeadScreen () {
		Start ("ArcharRun");
		Until (() => Tagged ("Hurdle").Length > 0);
		Do ("trigger archer Hurdle");
		Assert.True (Archer.Die);
		// The save-me button shows after 1.1 s and gives way to the dead screen 4 s later, with
		// time stopped.
		Do ("wait 1.1");
		Assert.True (Shown ("SaveMeButton"));
		Do ("wait 4");
		Assert.False (Shown ("SaveMeButton") || Shown ("GameControl"));
		Assert.True (Shown ("DeadControl"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void SaveMeWithAKeyRevivesWhereTheRiderDiedAndClearsNearHurdles () {
		Start ("ArcharRun");
		Until (() => Tagged ("Hurdle").Any (h => Distance (h, "archer") < 30));
		float z = Z ("spinScene");
		Do ("trigger archer Hurdle", "wait 1.1");
		// The rider keeps moving after the archer dies, more than 10 units in 1.1 s, yet the
		// revive puts it back within 2 units of where it died.
		Assert.True (Z ("spinScene") > z + 10);
		Do ("send General Script SaveMeFunction");
		// One key is spent, going from 5 to 4, and no hurdle is left within 40 units of the
		// archer.
		Assert.Equal (4, PlayerPrefs.GetInt ("keys"));
		Assert.True (Shown ("GameControl") && !Shown ("SaveMeButton"));
		Do ("wait 0.1");
		Assert.False (Archer.Die);
		Assert.InRange (Z ("spinScene"), z, z + 2);
		Assert.DoesNotContain (Tagged ("Hurdle"), h => Distance (h, "archer") < 40);
		Do ("wait 5");
		Assert.False (Shown ("DeadControl"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SaveMeWithoutAKeyGoesToTheDeadScreen () {
		Start ("ArcharRun");
		PlayerPrefs.SetInt ("keys", 0);
		Until (() => Tagged ("Hurdle").Length > 0);
		Do ("trigger archer Hurdle", "wait 1.1", "send General Script SaveMeFunction");
		Assert.True (Shown ("DeadControl") && !Shown ("SaveMeButton"));
		Assert.Equal (0, Time.timeScale);
		Do ("wait 1");
		Assert.True (Archer.Die);
	}

	[Fact]
	public void MagnetLastsTenSecondsAndPullsGemsThatCountAtTheMagnetPoint () {
		Start ("ArcharRun");
		Until (() => Obj ("Magnet(Clone)") != null);
		Do ("trigger archer Magnet");
		Assert.True (Archer.magnet);
		GameObject gem = null;
		Until (() => (gem = Tagged ("BlueGem").FirstOrDefault (g => Distance (g, "archer") < 20)) != null);
		Vector3 at = gem.transform.position;
		Quaternion turn = gem.transform.rotation;
		Do ("wait 0.1");
		Assert.NotEqual (at, gem.transform.position);
		Assert.NotEqual (turn, gem.transform.rotation);
		// A BlueGem reaching Magnetpoint counts one gem, updates the label, plays the coin sound
		// and prints the fixed console line.
		Do ("trigger Magnetpoint BlueGem", "wait 0.1");
		Assert.Equal (1, Score.gems);
		Assert.Equal ("1", Get<UILabel> ("Gems").text);
		Assert.True (Get<AudioSource> ("audiocoin").isPlaying);
		Assert.Contains ("helllo", output.ToString ());
		Until (() => !Archer.magnet, 11);
	}

	[Fact]
	public void PassedGemGroupsAreRemoved () {
		Start ("ArcharRun");
		GameObject group = null;
		Until (() => (group = Engine.Objects.FirstOrDefault (g => g.name == "GemsStraight(Clone)" && Distance (g, "archer") < 5)) != null);
		Do ("wait 2.1");
		Assert.True (group == null);
	}

	[Fact]
	public void SpeedupRunsAtSeventyWithoutDeathsThenGraceThenColliderBack () {
		Start ("ArcharRun");
		Until (() => Obj ("Speedup(Clone)") != null);
		Do ("trigger archer Speedup", "wait 0.1");
		// During the boost the speed is 70 and the archer's collider is off, and jumps and arrows
		// are refused.
		Assert.Equal (70, Rider.speed);
		Assert.False (Get<BoxCollider> ("archer").enabled);
		Do ("swipe up", "send spinScene ArrowFunction", "wait 0.5");
		Assert.True (Rider.grounded);
		Assert.Null (Obj ("Arrow(Clone)"));
		// After the boost comes a slower grace period. During it the collider stays off and a
		// hurdle cannot kill the horse, and 2 s later the collider is on again.
		Do ("wait 6.6");
		Assert.True (Rider.speed < 70 && Rider.speedupRelaxation);
		Assert.False (Get<BoxCollider> ("archer").enabled);
		Do ("trigger Horse Hurdle");
		Assert.False (Get<HorseScript> ("Horse").Die);
		Do ("wait 2");
		Assert.True (Get<BoxCollider> ("archer").enabled);
		// A second boost soon after runs its full time too.
		Object.Instantiate (Path.Speedup, Vector3.zero, Quaternion.identity);
		Do ("wait 1", "trigger archer Speedup", "wait 6.5");
		Assert.Equal (70, Rider.speed);
	}

	[Fact]
	public void HeadstartBoostsForTenSeconds () {
		Start ("ArcharRun");
		Do ("wait 0.1");
		// Headstart is set directly. It holds the speed at 70 until some point between 9.8 and
		// 10.1 s, then clears itself.
		Archer.Headstart = true;
		Do ("wait 9.8");
		Assert.Equal (70, Rider.speed);
		Do ("wait 0.3");
		Assert.True (Rider.speed < 70);
		Assert.False (Archer.Headstart);
	}

	[Fact]
	public void MultiplierDoublesTheScoreRateForElevenSeconds () {
		Start ("ArcharRun");
		Until (() => Obj ("Multiplier(Clone)") != null);
		Do ("trigger archer Multiplier", "wait 1.1");
		Assert.Equal (2, Score.X2);
		Assert.True (Shown ("GX2") && !Shown ("GX1"));
		// As the checks read, the per-second score is speed times the factor. At speed 21 with
		// factor 1 it is 21, so when doubled it should be twice the speed, within 2.
		Assert.InRange (Score.SecondScore, 2 * Rider.speed - 2, 2 * Rider.speed + 2);
		// A second pickup while doubled does not double again.
		Object.Instantiate (Path.Multiplier, Vector3.zero, Quaternion.identity);
		Do ("trigger archer Multiplier", "wait 0.1");
		Assert.Equal (2, Score.X2);
		// The second pickup comes 1.1 s after the first. After waits of 1.1, 0.1 and 9.6 s the
		// factor is still 2 at 10.8 s, and it must be 1 by 11.8 s. That is sooner than the 12.1 s
		// a restarted timer would give, so the second pickup does not extend the first.
		Do ("wait 9.6");
		Assert.Equal (2, Score.X2);
		Until (() => Score.X2 == 1, 1);
		Assert.True (Shown ("GX1") && !Shown ("GX2"));
	}

	[Fact]
	public void ScoreGrowsWithDistanceWhileAliveAndShowsOnTheLabels () {
		Start ("ArcharRun");
		Do ("wait 2.1");
		Assert.Equal (21, Score.SecondScore);
		Assert.True (Score.Score > 0);
		Assert.Equal (Score.Score.ToString (), Get<UILabel> ("Score").text);
		Assert.Equal ("5", Get<UILabel> ("Keys").text);
		Until (() => Tagged ("Hurdle").Length > 0);
		Do ("trigger archer Hurdle", "wait 0.1");
		int dead = Score.Score;
		Do ("wait 0.5");
		Assert.Equal (dead, Score.Score);
	}

	[Fact]
	public void MultiplierBoostSetsFiveWhichDoublesAndHalvesBack () {
		Start ("ArcharRun");
		Do ("wait 0.1");
		Score.MultiplierBoost = true;
		Do ("wait 0.1");
		Assert.Equal (5, Score.X2);
		Score.multiplier2 = true;
		Do ("wait 0.1");
		Assert.Equal (10, Score.X2);
		Until (() => Score.X2 == 5, 12);
	}

	[Fact]
	public void PauseResumeReplayAndLeave () {
		Start ("ArcharRun");
		Do ("wait 0.5", "send UI Root pause");
		float z = Z ("spinScene");
		Do ("wait 1");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (z, Z ("spinScene"));
		Assert.True (!Shown ("GameControl") && Shown ("PauseButton"));
		Do ("send UI Root Resume", "wait 0.1");
		Assert.True (Shown ("GameControl") && !Shown ("PauseButton") && Z ("spinScene") > z);
		Do ("send General Script PauseFunction");
		Assert.True (Time.timeScale == 0 && Shown ("PauseButton"));
		Do ("send UI Root Replay", "wait 0.1", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Z ("spinScene") < 5);
		Do ("send UI Root Manu", "wait 0.1");
		Assert.Equal ("MainManu", Engine.LevelName);
		Start ("ArcharRun");
		Do ("wait 0.1", "back");
		Assert.Equal ("MainManu", Engine.LevelName);
	}

	[Fact]
	public void ViewportCameraFitsBetweenItsMarkers () {
		Start ("ArcharRun");
		Do ("wait 0.1");
		var view = Get<Camera> ("ViewportCamera");
		// Rect's == compares every field exactly, so the camera's rect must come out at exactly
		// these float values.
		Assert.True (new Rect (0.26f, 0.2f, 0.48f, 0.6f) == view.rect);
		Assert.Equal (0.6, view.orthographicSize, 3);
	}
}
