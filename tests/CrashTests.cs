// Traffic and crashes, the revive and game over, the revive cost, the score and best-score rules, and the
// level wrap at 15 (CollisionManager's "End" trigger). The crash saves the run's coins into the total before game
// over scores the run.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game through Do commands and inspects the text Do returns, the game
/// objects, and PlayerPrefs.
/// </summary>
public class CrashTests : RunPlay
{
	/// <summary>Runs into the taxi ahead in the middle lane; returns once the revive screen has settled.</summary>
	static string Crash()
	{
		Running();
		// With the player in the middle lane, waiting 125 is enough to reach the taxi ahead and
		// settle on the revive screen.
		string shown = Do("wait 125");
		Assert.Contains("screen ReviveScreen: ", shown);
		return shown;
	}

	[Fact]
	public void TrafficLiesAheadNearMissCheersAndACrashOpensRevive()
	{
		ToHome();
		Do("tap PlayButton");
		Transform[] placed = Game._ObstacleManager.Vehicles.ToArray();
		// Four vehicles are placed 80 apart from z 70 to 310, each in one of the three lane
		// positions -4.5, 0 or 4.5.
		Assert.Equal(new[] { 70f, 150f, 230f, 310f }, placed.Select(v => v.position.z));
		Assert.All(placed, v => Assert.Contains(v.position.x, new[] { -4.5f, 0f, 4.5f }));
		var types = Game._LevelManager._Levels[Game._ObstacleManager._iLevelToLoad]._VehTypesList;
		// The expected names list each vehicle type repeated by its count, in list order. For
		// example, a first type with count 2 would name the first two vehicles "X(Clone)", and the
		// rest follow from the next type.
		Assert.Equal(types.SelectMany(t => Enumerable.Repeat(t._Vehicle.name + "(Clone)", t._iCount)).Take(4), placed.Select(v => v.name));
		Do("wait 265");
		// After the wait, the first vehicle has moved past z 70, so the traffic drives forward and
		// is not fixed scenery.
		Assert.True(placed[0].position.z > 70);
		// the taxi in the middle lane goes by close: a cheer; then the taxi in the left lane is hit
		string shown = Do("swipe left") + Do("wait 80");
		Assert.Contains("Cheer", shown);
		Assert.DoesNotContain("Crash", shown);
		shown = Do("wait 60");
		Assert.Contains("sounds: Crash", shown);
		Assert.Contains("screen ReviveScreen", shown);
		Assert.Contains("game: eGameRevivie, lane Middle, Dead", shown);
		// the hit taxi turns into a trigger, and the player's SuperHeroPowerUpHandler clears it off the road
		Assert.True(placed[1] == null);
		Assert.True(placed[2] != null);
	}

	[Fact]
	public void ReviveCountsDownAndYesPays100CoinsForAShieldedRestart()
	{
		PlayerPrefs.SetInt("TotalGameCoins", 100);
		string shown = Crash();
		Assert.Contains("Price=\"100\", TotalCoins=\"Coins: 100\"", shown);
		// The countdown value is read from the shown text, so the next check does not depend on
		// its starting number.
		int count = int.Parse(Regex.Match(shown, "CountDown=\"(\\d+)\"").Groups[1].Value);
		Assert.Contains("CountDown=\"" + (count - 1) + "\"", Do("wait 60"));
		// Yes a moment before the countdown runs out: the screen's exit outlasts the count
		while (Find("CountDown").GetComponent<GUIText>().text != "1") Do("wait 1");
		Do("wait 50");
		float z = At.z;
		shown = Do("tap YesButton", "wait 10");
		Assert.DoesNotContain("ReviveScreen", shown);
		Assert.Contains("game: eGameplay, lane Middle, Running, distance", shown);
		Assert.Contains("coins 0 (total 0), power-up eRadio", shown);
		// The revive spent exactly the 100 coins set up above, leaving 0.
		Assert.Equal(0, PlayerPrefs.GetInt("TotalGameCoins"));
		Assert.True(Player.ShieldMaterial.activeSelf);
		// After the 10 waits since the tap, the shield's power-up timer is still between 190 and
		// 200.
		Assert.InRange(Game._CoinsGenerator.miPowerUpTimer, 190, 200);
		Assert.True(At.z > z);
	}

	[Fact]
	public void TooFewCoinsToReviveZoomThePriceInAndBackAndReviveNothing()
	{
		PlayerPrefs.SetInt("TotalGameCoins", 99);
		Crash();
		Transform price = Find("Price").transform;
		Vector3 scale = price.localScale;
		// The message is sent straight to the button rather than through a tap, and the price's
		// scale is checked against its value from before.
		Find("YesButton").SendMessage("OnMouseUpAsButton");
		Do("wait 4");
		// Four waits after the press, the price is twice its size; the 3 is the number of decimal
		// places compared.
		Assert.Equal(2 * scale.x, price.localScale.x, 3);
		Assert.Equal(2 * scale.y, price.localScale.y, 3);
		string shown = Do("wait 10");
		Assert.Equal(scale, price.localScale);
		Assert.Contains("screen ReviveScreen", shown);
		Assert.Contains("game: eGameRevivie, lane Middle, Dead", shown);
		// With one coin short, the total of 99 is left as it was.
		Assert.Equal(99, PlayerPrefs.GetInt("TotalGameCoins"));
	}

	[Theory]
	[InlineData("tap NoButton")]
	[InlineData("wait 600")]
	public void NoOrTheCountdownRunningOutOpensGameOver(string end)
	{
		Crash();
		string shown = Do(end, "wait 30");
		Assert.DoesNotContain("ReviveScreen", shown);
		Assert.Contains("screen GameOverScreen", shown);
	}

	[Fact]
	public void GameOverScoresTheRunSavesBestAndCoinsAndRetryStartsAnew()
	{
		Running();
		Do(CoinRow);
		Assert.Contains("screen ReviveScreen: ", Do("wait 50"));
		// the crash moved the run's 6 coins into the total: they add nothing to the score
		int score = (int)Game._ScoreHandler._fDisplayDistance;
		// The run is long enough that its distance score passes 300.
		Assert.True(score > 300);
		string shown = Do("tap NoButton", "wait 30");
		Assert.Contains("screen GameOverScreen", shown);
		// The shown score text carries a trailing space, while Best has none.
		Assert.Contains("Score=\"" + score + " \", Best=\"" + score + "\"", shown);
		Assert.Contains("CoinGlimpse", shown);
		Assert.Contains("Send_Score " + score, shown);
		Assert.Equal(score, PlayerPrefs.GetInt("Best"));
		// The total holds exactly the 6 coins of this run.
		Assert.Equal(6, PlayerPrefs.GetInt("TotalGameCoins"));
		shown = Do("tap RetryButton");
		Assert.Contains("Show_FullScreen_Ads 3", shown);
		Assert.Contains("screen GamePlayScreen", shown);
		Assert.Contains("game: eGameReady, lane Middle, Idle, distance 0, coins 0 (total 6)", shown);
		// Retry puts the player back at the start position and the first vehicle back at z 70.
		Assert.Equal(new Vector3(0, 1.92f, -70), At);
		Assert.Equal(70f, Game._ObstacleManager.Vehicles[0].position.z);
	}

	[Fact]
	public void BestScoreIsKeptUnlessBeatenAndHomeReturnsToTheHomeScreen()
	{
		// The best score is set far beyond anything one run reaches, so it must survive unchanged.
		PlayerPrefs.SetInt("Best", 100000);
		Crash();
		string shown = Do("tap NoButton", "wait 30");
		Assert.Contains("Best=\"100000\"", shown);
		Assert.Equal(100000, PlayerPrefs.GetInt("Best"));
		shown = Do("tap HomeButton");
		Assert.Contains("screen HomeScreen", shown);
		Assert.Contains("Show_FullScreen_Ads 3", shown);
	}

	[Fact]
	public void RetryRemovesTheLastRunsCoinsAndPauseRetryLaysAWholeSuperHeroTrail()
	{
		Crash();
		// The test keeps only the coins still alive after the crash, so that after retry each of
		// them must compare as destroyed.
		var old = Game._CoinsGenerator.CoinsList.Where(c => c != null).ToList();
		Do("tap NoButton", "wait 30", "tap RetryButton", "wait 270");
		Assert.All(old, c => Assert.True(c == null));
		Transform hero = Game._PowerUpGenerator._PowerUpList.Single(p => p.name == "D_SuperHero powerup_01");
		// Every one of the first six power-up slots now holds the super hero power-up, so the
		// paused retry lays its coin trail.
		for (int i = 0; i < 6; i++) Game._PowerUpGenerator._PowerUpList[i] = hero;
		Do("tap PauseButton", "tap RetryButton", "wait 30");
		// The trail counts as coins at height 7: miSuperCoins plus one.
		Assert.Equal(Game._CoinsGenerator.miSuperCoins + 1, Host.Objects.Count(o => o.name == "Coin(Clone)" && o.transform.position.y == 7));
	}

	[Fact]
	public void SpawnersOfLevels0And1PlaceTheirVehicles()
	{
		Running();
		Transform taxi = Game._ObstacleManager.Vehicles[0];
		for (int level = 0; level < 2; level++)
		{
			Level_0 spawner = new GameObject("Spawner" + level).AddComponent<Level_0>();
			// The spawner x is 9 * level - 4.5, so level 0 spawns in the left lane at -4.5 and
			// level 1 in the right lane at 4.5.
			spawner.transform.position = new Vector3(9 * level - 4.5f, 0, 0);
			spawner._Level = level;
			spawner._ObstacleManager = Game._ObstacleManager;
			spawner._VehToBeUsed = new[] { taxi, taxi, taxi };
			spawner._FreqOfGenerarion = new float[] { 5, 5, 5 };
		}
		Do("wait 20");
		foreach (float x in new[] { -4.5f, 4.5f })
			Assert.Contains(Host.Objects, o => o.name == taxi.name + "(Clone)" && o.transform.position.x == x);
	}

	[Fact]
	public void FinishTriggerWrapsTheLevelIndexAt15()
	{
		Running();
		// Level index 14 is the last before the wrap, and the end trigger is moved 12 ahead of the
		// player so it is reached within the wait.
		Game._ObstacleManager._iLevelToLoad = 14;
		Transform end = Find("EndTrigger(Clone)").transform;
		end.position = new Vector3(0, end.position.y, At.z + 12);
		Do("wait 20");
		// From 14 the next index is 1, the trigger returns to the level distance, and play
		// continues.
		Assert.Equal(1, Game._ObstacleManager._iLevelToLoad);
		Assert.Equal(Game._LevelEdit._LevelDist, Find("EndTrigger(Clone)").transform.position.z);
		Assert.Equal(eGameStates.eGameplay, Game._eGamestates);
	}
}
