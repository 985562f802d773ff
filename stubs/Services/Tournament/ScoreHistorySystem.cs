/*
 * Stand-in for the tournament SDK's local score history (written from the game's calls): the scores
 * of each player, currency and leaderboard, kept in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SelmeZa
{
	public class ScoreHistorySystem
	{
		static string Key(string playerId, int currency, string leaderboardId)
		{
			return "IGL_Scores_" + playerId + "_" + currency + "_" + leaderboardId;
		}

		// The kept scores, best first.
		internal List<int> GetScores(string playerId, int currency, string leaderboardId)
		{
			List<int> scores = new List<int>();
			foreach (string s in PlayerPrefs.GetString(Key(playerId, currency, leaderboardId)).Split(','))
				if (s.Length > 0)
					scores.Add(int.Parse(s));
			scores.Sort((a, b) => b.CompareTo(a));
			return scores;
		}

		internal void AddScore(string playerId, int currency, string leaderboardId, int score)
		{
			string key = Key(playerId, currency, leaderboardId);
			string kept = PlayerPrefs.GetString(key);
			PlayerPrefs.SetString(key, kept.Length > 0 ? kept + "," + score : "" + score);
			PlayerPrefs.Save();
		}

		public int GetHighScore(string playerId, int currency, LeaderboardDetail detail)
		{
			List<int> scores = GetScores(playerId, currency, detail.Id);
			return scores.Count > 0 ? scores[0] : 0;
		}
	}
}
