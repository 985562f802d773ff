// The run's start, swipes, road and scenery, coins, and the lane and jump rules; RunPlay holds what the
// runner's tests share. The first run (seed 1) is level 11: taxis at z 70 (middle), 150 (left), 230 (middle)
// drive on at 10 a second, a bus at 310 (right) comes on, the first coin row lies in the middle lane at 110-235.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public abstract class RunPlay : Play
{
	protected static PlayerController Player { get { return Game._PlayerController; } }

	protected static Vector3 At { get { return Player.mPlayerTransform.position; } }

	/// <summary>Dodges the first taxi in the left lane, then runs the middle lane's first coin row (6 coins), up to
	/// the next taxi (hit some 30 frames later).</summary>
	protected static readonly string[] CoinRow = { "swipe left", "wait 68", "swipe right", "wait 50" };

	/// <summary>Through the countdown until the player runs (z about -67, the first taxi 150 ahead).</summary>
	protected static string Running() { ToRun(); return Do("wait 5"); }

	protected static GameObject Find(string name) { return Host.Objects.LastOrDefault(o => o.name == name); }

	/// <summary>Stops the traffic: removes the vehicles placed and places no more.</summary>
	protected static void ClearTraffic()
	{
		Game._ObstacleManager.TotalVehicles = 0;
		foreach (Transform v in Game._ObstacleManager.Vehicles.Concat(Game._ObstacleManager.ClonedVehicles))
			Object.Destroy(v.gameObject);
	}
}

public class RunTests : RunPlay
{
	[Fact]
	public void PlayPicksALevelCountsDownAndRunsWithHudAndCamera()
	{
		ToHome();
		string shown = Do("tap PlayButton"), all = "";
		Assert.Contains("game: eGameReady, lane Middle, Idle, distance 0", shown);
		int level = Game._ObstacleManager._iLevelToLoad;
		Assert.InRange(level, 1, 15);
		Assert.Equal(Game._LevelEdit._LevelDist, Find("EndTrigger(Clone)").transform.position.z);
		Assert.True(Game._LevelEdit._LevelDist >= 2 * 60 * Game._LevelManager._Levels[level]._LevelTime);
		float marker = Find("ProgressMarker").transform.position.y;
		var counts = new List<string>();
		for (int i = 0; i < 40 && Game._eGamestates == eGameStates.eGameReady; i++)
		{
			Assert.Equal(-70f, At.z);
			all += shown = Do("wait 10");
			Match m = Regex.Match(shown, "CountDownText=\"(\\w+)\"");
			if (m.Success && (counts.Count == 0 || counts[counts.Count - 1] != m.Groups[1].Value)) counts.Add(m.Groups[1].Value);
		}
		Assert.Equal(new[] { "3", "2", "1", "GO" }, counts);
		Assert.Contains("sounds: CountDown", all);
		Assert.Contains("GameMusic", all);
		shown = Do("wait 60");
		Assert.Contains("eGameplay, lane Middle, Running", shown);
		Assert.True(At.z > -20);
		float distance = Game._ScoreHandler._fDisplayDistance;
		Assert.InRange(distance, (int)At.z + 68, (int)At.z + 70);
		Assert.Contains("Distance=\"" + distance + "\"", shown);
		Assert.True(Find("ProgressMarker").transform.position.y > marker);
		Assert.Equal(At.z - 25, Camera.main.transform.position.z, 3);
	}

	[Fact]
	public void SwipesChangeLaneJumpAndSlide()
	{
		Running();
		Assert.Contains("lane Right, Running", Do("swipe right"));
		Assert.Equal(4.5f, At.x);
		Assert.Contains("lane Right, Jumping", Do("swipe up"));
		Assert.True(At.y > 4);
		Assert.Contains("lane Right, Sliding", Do("swipe down"));
		Assert.Equal(1.92f, At.y, 2);
		Assert.Contains("lane Middle", Do("swipe left"));
		Assert.Equal(0f, At.x);
		Assert.Contains("eGameplay, lane Left", Do("swipe left"));
		Assert.Equal(-4.5f, At.x);
		Assert.Equal(-3f, Camera.main.transform.position.x, 3);
	}

	[Fact]
	public void LanesStopAtTheEdgeAndJumpsStartOnlyFromTheGround()
	{
		Running();
		Assert.Contains("lane Right", Do("swipe right", "swipe right"));
		Assert.Equal(4.5f, At.x);
		Do("swipe up");
		Assert.True(At.y > 4);
		Do("swipe up");
		// in the air the swipe stops the climb and starts no second jump
		Assert.True(At.y < 3.5f);
		Assert.Equal(eGameStates.eGameplay, Game._eGamestates);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RoadAndSceneryRecycleAheadAtEachPathEnd(bool levelEndsThere)
	{
		Running();
		if (levelEndsThere) Game._LevelEdit._LevelDist = 910;
		List<Transform> tiles = Game._EnvirornmentHandler.InstantiatedTransforms;
		Assert.Equal(new[] { 0f, 260f, 520f, 780f }, tiles.Select(t => t.position.z));
		Transform oldest = tiles[0];
		Do(CoinRow);
		Do("swipe left");
		Assert.True(At.z > 262);
		Assert.Equal(new[] { "Road1", "Road2", "Road3", "Road0" }, Game._PathPoolManager._Paths.Select(p => p.name));
		Assert.Equal(1040f, Game._PathPoolManager._Paths[3].position.z);
		Assert.True(oldest == null);
		Assert.Equal(new[] { 260f, 520f, 780f, 1040f }, tiles.Select(t => t.position.z));
		Assert.Equal(levelEndsThere ? "EnviLevelEnd(Clone)" : "Envi0(Clone)", tiles[3].name);
	}

	[Fact]
	public void CoinRowsLieAheadInLanesAndTouchingOneCollectsIt()
	{
		Running();
		List<GameObject> coins = Game._CoinsGenerator.CoinsList;
		// the countdown lays one level's coins, not a new row every frame it lasts
		Assert.Equal(Game._CoinsGenerator._iNumberofCoinsToGen + 1, coins.Count);
		Assert.All(coins, c => Assert.Contains(c.transform.position.x, new[] { -4.5f, 0f, 4.5f }));
		Assert.All(coins, c => Assert.Equal(1f, c.transform.position.y));
		List<GameObject> row = coins.Take(6).ToList();
		Assert.Single(row.Select(c => c.transform.position.x).Distinct());
		Assert.Equal(new[] { 110f, 135f, 160f, 185f, 210f, 235f }, row.Select(c => c.transform.position.z));
		string shown = string.Concat(CoinRow.Select(c => Do(c)));
		Assert.Contains("coins 6 (total 0)", shown);
		Assert.Equal(6, Regex.Matches(shown, "CoinCollect").Count);
		Assert.All(row, c => Assert.True(c == null));
		Assert.DoesNotContain(coins, row.Contains);
	}
}
