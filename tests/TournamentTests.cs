// A tournament run and its offline fallback for the best score.
using System;
using UnityEngine;
using Xunit;

public class TournamentTests : Play
{
	static GameUIManager Ui { get { return UnityEngine.Object.FindObjectOfType<GameUIManager>(); } }

	/// <summary>
	/// The board name uses today's local date, so scores stored under it belong to today's daily
	/// board.
	/// </summary>
	static string Board { get { return "Daily-" + DateTime.Now.ToString("yyyy-MM-dd"); } }

	/// <summary>
	/// Scores are stored as a comma-separated list under a key built from the player id, 0 and the
	/// board; e.g. 120 is stored alone, and adding 150 then gives "120,150".
	/// </summary>
	static void AddScore(int score)
	{
		string key = "IGL_Scores_" + UIStateManager.Manager.PlayerId + "_0_" + Board;
		string kept = PlayerPrefs.GetString(key);
		PlayerPrefs.SetString(key, kept == "" ? "" + score : kept + "," + score);
	}

	static string ToTournamentPage() { return Do("wait 150", "tap CashTournaments", "tap SignIn", "tap Next", "tap Next"); }

	[Fact]
	public void RunEndsAtCrashAndPostsRoundedDistanceToLeaderboardAndTheNextEntryShowsItAsBest()
	{
		ToTournamentPage();
		string shown = Do("tap Play");
		Assert.Contains("scene: Runner", shown);
		Assert.Contains("screen GamePlayScreen", shown);
		Assert.DoesNotContain("TapToPlay", shown);
		Assert.DoesNotContain("buttons:", shown);
		Assert.Contains("images: RawImage=Banner " + Board, shown);
		Assert.True(GameManager._IsIGLRunning);
		float distance = 0;
		// The distance is read before each wait, so when the scene leaves Runner it holds the last
		// value seen during the run.
		while (Host.SceneName == "Runner")
		{
			distance = Game._ScoreHandler._fDisplayDistance;
			shown = Do("wait 5");
			Assert.DoesNotContain("ReviveScreen", shown);
			Assert.DoesNotContain("PauseButton", shown);
		}
		// The posted score is the rounded distance, e.g. 123.6 becomes 124.
		int score = Mathf.RoundToInt(distance);
		Assert.True(distance > 100);
		Assert.Contains("scene: IGLMenuScene (page LeaderboardListPage", shown);
		Assert.Contains("1. " + UIStateManager.Manager.PlayerId + " " + score + "\"", shown);
		Assert.Equal("" + score, PlayerPrefs.GetString("IGL_Scores_" + UIStateManager.Manager.PlayerId + "_0_" + Board));
		Assert.Contains("(page MainMenu", Do("tap Back"));
		Assert.Contains("BestScore=\"" + score + "\"", Do("tap CashTournaments", "tap Next", "tap Next", "tap Play"));
	}

	[Fact]
	public void BestScoreComesFromRankOnlineAndLocalScoresOnConnectionChange()
	{
		ToTournamentPage();
		Do("tap Play");
		// Best score starts at 0 and is recomputed on each connection change: 120 offline and 150
		// after coming back online.
		Assert.Equal(0, Ui._PlayerBestScore);
		AddScore(120);
		Do("network off");
		Assert.Equal(120, Ui._PlayerBestScore);
		AddScore(150);
		Do("network on");
		Assert.Equal(150, Ui._PlayerBestScore);
	}

	[Fact]
	public void RankRequestFailingOfflineFallsBackToLocalScores()
	{
		ToTournamentPage();
		AddScore(120);
		// With the network off before Play, the best score comes from the locally stored scores.
		Assert.Contains("BestScore=\"120\"", Do("network off", "tap Play"));
	}
}
