/*
 * Plays short runs of the game scene through typed commands and timed waits, with one frame every
 * 1/60 s. It checks the outcomes on the shared static counters of CS_startGameACC and globalCS, on
 * object positions, on counts of objects by name and on the sounds recorded. Those counters are
 * static and outlive scene loads, so tests write them directly to set up a case, such as low
 * hunger or a given score. StartQuietRun and FlyAboveNest set up the bird and the scene that most
 * facts start from.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A run in the game scene, from the bird's flight to the new high score.
/// </summary>
public class GameTests
{
	// The spawner holds the game scene's prefabs. The bird starts at (0, 0), the nest is at (0, 2.5).
	static CS_WormSpawner Spawner => Play.Find<CS_WormSpawner>();

	// A run in which the spawner holds off, so that no random worm, truck or rock comes in.
	static void StartQuietRun()
	{
		Play.Start("GameACC");
		// Setting gPause alone, without the zero time scale that PauseGame also sets, stops only
		// the spawning. Frames, flight and the hunger ticks keep running.
		globalCS.gPause = 1;
	}

	// Flies the bird from (0, 0) round the nest to (0, 4), above it.
	static void FlyAboveNest()
	{
		// Each leg lasts 0.8 s at speed 5, which is 4 units: to (4, 0), then (4, 4), then (0, 4).
		// Going up at x 4 stays clear of the nest at (0, 2.5).
		foreach (string move in new[] { "1 0", "0 1", "-1 0" })
		{
			Play.Do("move " + move);
			Play.Wait(0.8f);
		}
		// Stops the bird so that it hangs above the nest.
		Play.Do("move 0 0");
	}

	[Fact]
	public void RunResetsCountersAndEndsWhenHungerRunsOut()
	{
		// Counters left over from an earlier run.
		Play.Start("menu");
		// Values left over from an earlier run, so the asserts below show that GoToGame resets
		// them.
		CS_startGameACC.gwormDelivered = 8;
		CS_startGameACC.wormCount = 30;
		globalCS.gPause = 1;
		Play.Do("click GoToGame");
		Play.Wait(1.1f);
		Assert.Equal((1, 500, 0, 0, 10), (CS_startGameACC.gGameState, CS_startGameACC.gCurrentHunger, CS_startGameACC.gwormDelivered, CS_startGameACC.wormCount, CS_startGameACC.gMaxPoop));
		Assert.Equal((0f, 0f), (Play.Bird.transform.position.x, Play.Bird.transform.position.y));
		Play.Wait(0.7f);
		Assert.Equal(500, CS_startGameACC.gCurrentHunger);
		// The first hunger tick falls between 0.7 s and 0.8 s after the run began.
		Play.Wait(0.1f);
		Assert.Equal(499, CS_startGameACC.gCurrentHunger);
		// The next tick is queued on the frame after one has fired.
		Play.Wait(1.7f);
		Assert.Equal(497, CS_startGameACC.gCurrentHunger);
		// One more tick takes hunger to 0 while the state is still 1. The following 0.8 s turns
		// the state into 101, which marks the run as over.
		CS_startGameACC.gCurrentHunger = 1;
		Play.Wait(0.8f);
		Assert.Equal((0, 1), (CS_startGameACC.gCurrentHunger, CS_startGameACC.gGameState));
		Play.Wait(0.8f);
		Assert.Equal(101, CS_startGameACC.gGameState);
	}

	[Fact]
	public void BirdFliesAtItsSpeedAndTurns()
	{
		StartQuietRun();
		Play.Do("move 1 1");
		Play.Wait(1f);
		// At speed 5 along (1, 1) normalised, 1 s moves 5 × 0.7071, about 3.54, on each axis. The
		// tolerance covers whole frames.
		Assert.Equal(5f * 0.7071f, Play.Bird.transform.position.x, 0.05f);
		Assert.Equal(5f * 0.7071f, Play.Bird.transform.position.y, 0.05f);
		// The sign of localScale.x follows the horizontal direction; 0.1 s is 6 frames.
		Assert.Equal(1f, Play.Bird.transform.localScale.x);
		Play.Do("move -1 0");
		Play.Wait(0.1f);
		Assert.Equal(-1f, Play.Bird.transform.localScale.x);
		Play.Do("move 1 0");
		Play.Wait(0.1f);
		Assert.Equal(1f, Play.Bird.transform.localScale.x);
	}

	[Fact]
	public void BirdStaysInsideTheViewAtEachEdge()
	{
		StartQuietRun();
		// The camera's half width is 5 × 16/9, about 8.889, so x stops 0.225 inside it at ±8.664.
		// y stops at exactly ±5. Four seconds at speed 5 (20 units) is enough to reach each edge.
		float halfWidth = 5f * 16f / 9f;
		foreach ((string move, float x, float y) in new[] { ("1 0", halfWidth - 0.225f, 0f), ("0 1", halfWidth - 0.225f, 5f), ("-1 0", 0.225f - halfWidth, 5f), ("0 -1", 0.225f - halfWidth, -5f) })
		{
			Play.Do("move " + move);
			Play.Wait(4f);
			Assert.Equal(x, Play.Bird.transform.position.x, 0.001f);
			Assert.Equal(y, Play.Bird.transform.position.y, 0.001f);
		}
	}

	[Fact]
	public void WormIsCarriedDroppedAndFeedsTheChicks()
	{
		StartQuietRun();
		// 0.3 from the bird is within the two radii, 0.4 + 0.2, so the first overlap picks the
		// worm up. wormCount 1 lets the delivery be seen taking it to 0.
		GameObject worm = Play.Spawn(Spawner.wormRight, 0.3f, 0f);
		CS_startGameACC.wormCount = 1;
		Play.Wait(0.1f);
		FlyAboveNest();
		// A carried worm hangs 0.2 below the bird at y 4.
		Assert.Equal(3.8f, worm.transform.position.y, 0.001f);
		// 400 keeps the gain of 2 below the cap of 500.
		CS_startGameACC.gCurrentHunger = 400;
		Play.Do("drop");
		Play.Wait(0.5f);
		Assert.DoesNotContain(worm, Engine.objects);
		Assert.Equal((402, 2, 0, 1), (CS_startGameACC.gCurrentHunger, CS_startGameACC.gwormDelivered, CS_startGameACC.wormCount, Play.Count("Plus2")));
		Assert.Contains("chicks", AudioSource.played);
		Assert.Contains(AudioSource.played, clip => clip.StartsWith("worm"));
		// The Plus2 effect is gone within the next second.
		Play.Wait(1f);
		Assert.Equal(0, Play.Count("Plus2"));
	}

	[Fact]
	public void AFallingWormIsNotPickedUpAgain()
	{
		StartQuietRun();
		GameObject worm = Play.Spawn(Spawner.wormRight, 0.3f, 0f);
		Play.Wait(0.1f);
		FlyAboveNest();
		// The bird moves 3 units right to (3, 4) before the drop, away from the nest.
		Play.Do("move 1 0");
		Play.Wait(0.6f);
		Play.Do("drop");
		// Away from the worm, down, and back under it as it falls.
		Play.Wait(0.15f);
		Play.Do("move 0 -1");
		Play.Wait(0.3f);
		Play.Do("move -1 0");
		Play.Wait(0.15f);
		Play.Do("move 0 0");
		Play.Wait(0.5f);
		// After about 1.1 s of fall the worm has dropped several units, while the bird waits near
		// y 2.5.
		Assert.True(worm.transform.position.y < Play.Bird.transform.position.y - 1f);
	}

	[Fact]
	public void HungerIsCappedAt500AndDroppingsAt10()
	{
		StartQuietRun();
		// Droppings start at their cap of 10 and hunger one below its cap of 500. The delivery's
		// +2 would give 501, so both caps are tested at once.
		CS_startGameACC.gCurrentPoop = 10;
		Play.Spawn(Spawner.wormRight, 0.3f, 0f);
		Play.Wait(0.1f);
		FlyAboveNest();
		CS_startGameACC.gCurrentHunger = 499;
		Play.Do("drop");
		Play.Wait(0.5f);
		Assert.Equal((500, 10), (CS_startGameACC.gCurrentHunger, CS_startGameACC.gCurrentPoop));
	}

	[Fact]
	public void NestShowsStarsForABlackwormPlus5ForASnakeAndNothingWhileTheBirdIsLow()
	{
		StartQuietRun();
		// The worm lands on the nest while the bird is still at (0, 0), so nothing counts.
		Play.Spawn(Spawner.wormLeft, 0f, 2.5f);
		Play.Wait(0.1f);
		Assert.Equal(0, Play.Count("Plus2"));
		FlyAboveNest();
		Play.Spawn(Spawner.BwormLeft, 0f, 2.5f);
		Play.Spawn(Spawner.snakeRight, 0f, 2.5f);
		Play.Wait(0.1f);
		Assert.Equal((1, 1, 0), (Play.Count("Stars"), Play.Count("Plus5"), Play.Count("Plus2")));
	}

	[Fact]
	public void DroppingsComeFromDeliveriesAndRunOut()
	{
		StartQuietRun();
		// With no droppings yet, both the key and the button do nothing.
		Play.Do("poop");
		Play.Do("click ButtonPoop");
		Assert.Equal(0, Play.Count("Dropping"));
		// Both worms overlap the bird at once, at 0.3 on either side.
		GameObject first = Play.Spawn(Spawner.wormRight, 0.3f, 0f);
		GameObject second = Play.Spawn(Spawner.wormLeft, -0.3f, 0f);
		Play.Wait(0.1f);
		FlyAboveNest();
		// One drop lets one carried worm go.
		Play.Do("click ButtonDrop");
		Play.Wait(0.1f);
		// Exactly one worm still hangs 0.2 below the bird; the other has been let go.
		Assert.Equal(1, new[] { first, second }.Count(w => w.transform.position.y == Play.Bird.transform.position.y - 0.2f));
		Play.Wait(0.4f);
		Assert.Equal(1, CS_startGameACC.gCurrentPoop);
		Play.Do("drop");
		Play.Wait(0.5f);
		Assert.Equal(2, CS_startGameACC.gCurrentPoop);
		// Three tries with two droppings: the third finds none left. The Dropping prefab has no
		// Rigidbody2D, so both still sit at the bird's height.
		Play.Do("poop");
		Play.Do("click ButtonPoop");
		Play.Do("poop");
		Assert.Equal((0, 2), (CS_startGameACC.gCurrentPoop, Play.Count("Dropping")));
		Assert.All(Engine.objects.FindAll(go => go.name == "Dropping"), d => Assert.Equal(Play.Bird.transform.position.y, d.transform.position.y));
	}

	[Fact]
	public void SpawnerHoldsOffWhilePausedOrOverThenKeepsItsCaps()
	{
		Play.Start("GameACC");
		// With the bird gone, nothing picks up the spawned worms or is hit, so the counts show
		// only what the spawner made.
		Engine.objects.Remove(Play.Bird);
		string[] spawned = { "Worm", "BigWorm", "Dog", "Truck", "Snake" };
		globalCS.gPause = 1;
		Play.Wait(30f);
		globalCS.gPause = 0;
		CS_startGameACC.gGameState = 101;
		Play.Wait(30f);
		Assert.Equal(0, spawned.Sum(Play.Count));
		CS_startGameACC.gGameState = 1;
		// 300 s is long enough to reach every cap: 30 worms and big worms together, 10 dogs, one
		// truck and one snake.
		Play.Wait(300f);
		Assert.Equal((30, 10, 1, 1), (Play.Count("Worm") + Play.Count("BigWorm"), Play.Count("Dog"), Play.Count("Truck"), Play.Count("Snake")));
		Assert.Equal((30, 10), (CS_startGameACC.wormCount, CS_startGameACC.dogCount));
	}

	[Fact]
	public void BoyThrowsARockOneSecondAfterHisThrowStarts()
	{
		StartQuietRun();
		Animator boy = Play.Spawn(Spawner.truck, 8f, -4f).GetComponent<Animator>();
		// Up to 3600 frames, 60 s, for the boy's first trigger.
		for (int i = 0; i < 3600 && boy.triggerCount == 0; i++)
			Engine.Frame();
		Assert.Equal("trigger_boyshoot", boy.lastTrigger);
		// The rock appears between 0.95 s and 1.05 s after the trigger.
		Play.Wait(0.95f);
		Assert.Equal(0, Play.Count("Rock"));
		Play.Wait(0.1f);
		Assert.NotEqual(0, Play.Count("Rock"));
		Assert.Contains("throw", AudioSource.played);
	}

	[Fact]
	public void RocksEitherWayAndTheTruckKnockTheBirdOut()
	{
		foreach (string hazard in new[] { "rock", "rockL", "truck" })
		{
			StartQuietRun();
			// Picks the right truck boy's rock, the left truck boy's rock, or the truck itself.
			// Each is spawned on the bird at (0, 0) so that they overlap at once.
			GameObject prefab = hazard == "truck" ? Spawner.truck : (hazard == "rock" ? Spawner.truck : Spawner.truckL).GetComponent<CS_boy>().rock;
			Play.Spawn(prefab, 0f, 0f);
			Play.Wait(0.1f);
			Assert.Null(Play.Bird);
			Assert.Equal((1, 1, 101), (Play.Count("Feather"), Play.Count("Effect"), CS_startGameACC.gGameState));
			Assert.Contains(hazard == "truck" ? "truck" : "rock", AudioSource.played);
			// The feather is gone within 0.8 s.
			Play.Wait(0.8f);
			Assert.Equal(0, Play.Count("Feather"));
		}
	}

	[Fact]
	public void ScoreIsTheSumOfTheThreeCounters()
	{
		Play.Start("GameACC");
		CS_startGameACC.gwormDelivered = 12;
		CS_startGameACC.gPoopBonus = 3;
		CS_startGameACC.gSnakeDelivered = 2;
		// One frame lets the texts update: 12 + 3 + 2 = 17.
		Play.Wait(1f / 60);
		Assert.Equal(("12", "3", "2", "17"), (Play.Text("WormsDelivered"), Play.Text("PoopBonus"), Play.Text("SnakesDelivered"), Play.Text("YourScore")));
		Assert.Equal(17, globalCS.gCurrentScore);
	}

	[Fact]
	public void NewHighScoreEntersTheTable()
	{
		Play.Start("menu");
		// After the reset the table reads 20, 10 and 5, all Bubbaloo. Icon 5 is chosen before the
		// game starts.
		Play.Do("click ClickReset");
		Play.Do("click selectIcon5");
		Play.Do("click GoToGame");
		Play.Wait(1.1f);
		// Set after the load, so spawning stops while the hunger ticks still end the run within a
		// second.
		globalCS.gPause = 1;
		CS_startGameACC.gwormDelivered = 12;
		CS_startGameACC.gCurrentHunger = 0;
		Play.Wait(1f);
		Assert.Equal((101, "trigger_show"), (CS_startGameACC.gGameState, Play.Animator("HighScorePanel").lastTrigger));
		// The third word, "Ann Lee", is the name.
		Play.Do("click EnterHighScore Ann Lee");
		Play.Wait(0.1f);
		Assert.Equal((105, "trigger_hide"), (CS_startGameACC.gGameState, Play.Animator("HighScorePanel").lastTrigger));
		Play.Start("menu", keepPrefs: true);
		Play.Wait(0.1f);
		// 12 takes place two, pushing 10 to place three, and 5 leaves the table. Scores show as
		// six digits.
		Assert.Equal(("000020", "000012", "000010"), (Play.Text("BestScore1"), Play.Text("BestScore2"), Play.Text("BestScore3")));
		Assert.Equal(("Bubbaloo", "Ann Lee", "Bubbaloo"), (Play.Text("BestName1"), Play.Text("BestName2"), Play.Text("BestName3")));
		Assert.Equal("icon5", Play.Object("BestIcon2").GetComponent<UnityEngine.UI.Image>().sprite.name);
	}

	[Fact]
	public void ScoreTakesItsPlaceAndATieWithThirdShowsNoPanel()
	{
		Play.Start("GameACC");
		// The table is reset before each entry. 25 beats all three, 15 falls between 20 and 10,
		// and 6 falls between 10 and 5. 5 only ties third place, so the table stays as it was.
		foreach ((int score, string table) in new[] { (25, "25 Cy 20 Bubbaloo 10 Bubbaloo"), (15, "20 Bubbaloo 15 Cy 10 Bubbaloo"), (6, "20 Bubbaloo 10 Bubbaloo 6 Cy"), (5, "20 Bubbaloo 10 Bubbaloo 5 Bubbaloo") })
		{
			Play.Do("click ClickReset");
			globalCS.gCurrentScore = score;
			Play.Do("click EnterHighScore Cy");
			Assert.Equal(table, $"{globalCS.gBestScore1} {globalCS.gName1} {globalCS.gBestScore2} {globalCS.gName2} {globalCS.gBestScore3} {globalCS.gName3}");
		}
		Play.Start("GameACC");
		Play.Do("click ClickReset");
		// A score of 5 ties third place, so the panel never gets a trigger.
		CS_startGameACC.gwormDelivered = 5;
		CS_startGameACC.gCurrentHunger = 0;
		Play.Wait(1f);
		Assert.Equal((101, null), (CS_startGameACC.gGameState, Play.Animator("HighScorePanel").lastTrigger));
	}

	[Fact]
	public void PauseStopsHungerAndTheBirdAndResumes()
	{
		Play.Start("GameACC");
		// PauseGame sets the time scale to 0. Frame scales deltaTime and the Invoke clock by it,
		// so nothing moves and hunger doesn't tick.
		Play.Do("click PauseGame");
		Assert.Equal((0f, 1), (Time.timeScale, globalCS.gPause));
		Play.Do("move 1 0");
		Play.Wait(2f);
		Assert.Equal((500, 0f), (CS_startGameACC.gCurrentHunger, Play.Bird.transform.position.x));
		Play.Do("click PauseGame");
		Assert.Equal((1f, 0), (Time.timeScale, globalCS.gPause));
		// One second after resuming brings one hunger tick.
		Play.Wait(1f);
		Assert.Equal(499, CS_startGameACC.gCurrentHunger);
		// Any scale but exactly 1 counts as paused.
		Time.timeScale = 0.5f;
		Play.Do("click PauseGame");
		Assert.Equal((1f, 0), (Time.timeScale, globalCS.gPause));
	}

	[Fact]
	public void AmbientSoundsPlayAtRandom()
	{
		Play.Start("GameACC");
		// Only the Ambient object remains, so every sound heard comes from it.
		Engine.objects.RemoveAll(go => go.name != "Ambient");
		Play.Wait(300f);
		// 300 s is long enough for each of these clips to play at least once. "wind" is not
		// expected among them.
		Assert.Equal("cerfam cowMoo crow kooka sheep", string.Join(" ", AudioSource.played.Distinct().OrderBy(c => c)));
	}
}
