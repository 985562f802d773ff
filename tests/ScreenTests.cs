// Pause, the level end, the level map and the stars rules.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test boots fresh. PlayShortLevel1 builds a short level with no traffic, and the tests run
/// it to its end.
/// </summary>
public class ScreenTests : Play
{
	/// <summary>
	/// This is the player's distance along the run.
	/// </summary>
	static float Z { get { return Game._PlayerController.transform.position.z; } }

	/// <summary>Level 1 made 5 s long (finish trigger at 910, end tile at 1040; the others stay longer), no traffic;
	/// played from the map.</summary>
	static void PlayShortLevel1()
	{
		ToHome();
		// Levels[0] is Level 1. Every level's vehicle counts are zeroed before PlayButton, so the
		// level built at play has no traffic.
		Game._LevelManager._Levels[0]._LevelTime = 5;
		foreach (Levels level in Game._LevelManager._Levels)
			foreach (LevelEditor type in level._VehTypesList)
				type._iCount = 0;
		Do("tap LevelsButton", "tap Level1", "tap PlayButton");
	}

	[Fact]
	public void PauseStopsTimeAndResumeRetryHomeWork()
	{
		ToRun();
		Do("wait 30");
		string shown = Do("tap PauseButton");
		Assert.Contains("screen PauseScreen: ResumButton, RetryButton, HomeButton", shown);
		Assert.Contains("ad heads: float-1449", shown);
		Assert.Equal(eGameStates.eGamePause, Game._eGamestates);
		// A pause sets Time.timeScale to 0, so 30 more frames leave the player's z unchanged.
		Assert.Equal(0, Time.timeScale);
		float z = Z;
		Do("wait 30");
		Assert.Equal(z, Z);

		// The 10-frame wait gives the player time to move after resuming.
		shown = Do("tap ResumButton", "wait 10");
		Assert.DoesNotContain("PauseScreen", shown);
		Assert.Equal(eGameStates.eGameplay, Game._eGamestates);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Z > z);

		// Back during gameplay pauses the game the same way the pause button does.
		Do("back");
		Assert.Equal(eGameStates.eGamePause, Game._eGamestates);
		shown = Do("tap RetryButton");
		// Retry shows a full-screen ad, resets to the countdown and restores timeScale to 1.
		Assert.Contains("Show_FullScreen_Ads 2", shown);
		Assert.Contains("game: eGameReady, lane Middle, Idle, distance 0", shown);
		Assert.Equal(1, Time.timeScale);

		// 300 frames take the retried run through its countdown, so back pauses a game again.
		Do("wait 300", "back");
		Assert.Equal(eGameStates.eGamePause, Game._eGamestates);
		shown = Do("tap HomeButton");
		Assert.Contains("screen HomeScreen", shown);
		Assert.Contains("Show_FullScreen_Ads 2", shown);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FinishTriggerMovesToNextLevelAndWallCompletesIt()
	{
		PlayerPrefs.SetInt("TotalGameCoins", 40);
		PlayShortLevel1();
		// Past the finish trigger at 910, the next level to load becomes index 1, which is Level
		// 2.
		Until(() => Z > 912);
		Assert.Equal(1, Game._ObstacleManager._iLevelToLoad);
		// the wall is met with the radio on: it stays a wall and counts the level once
		Game._PowerUpGenerator._PowerUps = ePowerUps.eRadio;
		Game._CoinsGenerator.miPowerUpTimer = 300;
		Until(() => Game._eGamestates == eGameStates.eGameOver);
		Assert.Equal(1, Game._ObstacleManager._iLevelToLoad);
		Assert.Equal(ePlayerActionState.Celeberate, Game._PlayerController._PlayerActionState);
		Assert.InRange(Z, 1000, 1050);
		// For example, 3 coins and distance 1010 give 30 + 1010 + 1000 = 2040.
		int coins = Game._ScoreHandler._TotalCoinsCount, score = coins * 10 + (int)Game._ScoreHandler._fDisplayDistance + 1000;

		string shown = Do("wait 150");
		Assert.Contains("screen LevelCompletedScreen: RetryButton, HomeButton, NextButton", shown);
		// Score is printed with a trailing space. Best equals score because this is the first run.
		Assert.Contains("Score=\"" + score + " \", Best=\"" + score + "\"", shown);
		Assert.Equal(5, Mathf.RoundToInt(Game._PlayerController._CameraObject.eulerAngles.y));
		Assert.Equal(1.92f, Game._PlayerController.transform.position.y, 2);
		Assert.Equal(score, PlayerPrefs.GetInt("Best"));
		// The run's coins are added to the 40 saved.
		Assert.Equal(40 + coins, PlayerPrefs.GetInt("TotalGameCoins"));
		Assert.True(PlayerPrefs.GetInt("1LevelNumber") > 0);
	}

	[Fact]
	public void NextAndRetryCountEachRunOnceAndStarsGoToTheLevelPlayed()
	{
		PlayerPrefs.SetInt("TotalGameCoins", 40);
		PlayShortLevel1();
		// Level 2 is shortened now, before Next starts it, so its run ends quickly too.
		Game._LevelManager._Levels[1]._LevelTime = 7;
		Until(() => Game._eGamestates == eGameStates.eGameOver);
		// The count is set before the end screen's 150 frames, so 40 + 9 = 49 is the total Next
		// shows.
		Game._ScoreHandler._TotalCoinsCount = 9;
		Do("wait 150");
		Assert.Contains("game: eGameReady, lane Middle, Idle, distance 0, coins 0 (total 49)", Do("tap NextButton"));
		Until(() => Game._eGamestates == eGameStates.eGameOver);
		int coins = Game._ScoreHandler._TotalCoinsCount;
		Do("wait 150");
		// Each run's coins are added once: Next and Retry add nothing more.
		Assert.Equal(49 + coins, PlayerPrefs.GetInt("TotalGameCoins"));
		Assert.True(PlayerPrefs.GetInt("2LevelNumber") > 0);
		// Stars go to the level just played, Level 2, not to Level 3.
		Assert.Equal(0, PlayerPrefs.GetInt("3LevelNumber"));
		// Retry replays index 1, Level 2, rather than moving on.
		Assert.Contains("distance 0, coins 0", Do("tap RetryButton"));
		Assert.Equal(1, Game._ObstacleManager._iLevelToLoad);
		Assert.Equal(1170f, Game._LevelEdit._LevelDist);
	}

	[Fact]
	public void LevelMapOpensIntroOfPickedLevelAndPlaysIt()
	{
		ToHome();
		string shown = Do("tap LevelsButton");
		Assert.Contains("screen ScrollableObjects: " + string.Join(", ", Enumerable.Range(1, 15).Select(i => "Level" + i)), shown);
		shown = Do("tap Level3");
		Assert.Contains("screen LevelsSelectionScreen: PlayButton, UpGradesButton, SettingsButton, BackButton", shown);
		// The map stays visible while the intro is open, but it takes no input.
		Assert.Contains("screen ScrollableObjects (no input)", shown);
		Assert.Contains("LevelNo=\"3\"", shown);
		Assert.Contains("screen ShopScreen", Do("tap UpGradesButton"));
		Do("tap BackButton", "tap LevelsButton", "tap Level5");
		// Back from the Level 5 intro returns to the map and closes the intro.
		shown = Do("tap BackButton");
		Assert.Contains("screen ScrollableObjects: Level1", shown);
		Assert.DoesNotContain("LevelsSelectionScreen", shown);
		Assert.Contains("LevelNo=\"2\"", Do("tap Level2"));
		shown = Do("tap PlayButton", "wait 20");
		Assert.Contains("screen GamePlayScreen", shown);
		Assert.Equal(1, Game._ObstacleManager._iLevelToLoad);
		// Level 2's round: two taxis, a bus, a truck.
		Assert.Equal(new[] { "Taxi(Clone)", "Taxi(Clone)", "Bus(Clone)", "Truck(Clone)" }, Game._ObstacleManager.Vehicles.Select(v => v.name));
	}

	/// <summary>
	/// 49 coins give one star, 50 give two, and 100 give three.
	/// </summary>
	[Theory]
	[InlineData(49, 1, "Stars1")]
	[InlineData(50, 2, "Stars2")]
	[InlineData(100, 3, "Stars3")]
	public void LevelEndStarsFollowCoinsAgainstTheHundredLaid(int coins, int stars, string image)
	{
		PlayShortLevel1();
		Until(() => Game._eGamestates == eGameStates.eGameOver);
		// The count is set after the game ends but before the end screen rates it.
		Game._ScoreHandler._TotalCoinsCount = coins;
		Assert.Contains("Stars=" + image, Do("wait 150"));
		string shown = Do("tap HomeButton", "tap LevelsButton");
		// The level map shows StarOff for each star not earned, so the count of StarOff is 3 -
		// stars.
		Assert.Equal(3 - stars, Enumerable.Range(1, 3).Count(i => shown.Contains("L1Star" + i + "=StarOff")));
	}
}
