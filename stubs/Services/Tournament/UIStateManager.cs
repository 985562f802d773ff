/*
 * Stand-in for the tournament SDK's menu manager (written from the game's calls). It lives in the
 * menu scene and is kept across scene loads; a menu scene loaded later brings its own manager,
 * which takes over the kept one's state. Pages are names: showing one activates the object of that
 * name in _Pages and hides the others. Sign-in is local (a player id kept in PlayerPrefs). The
 * tournament page offers one local daily tournament, EntriesADay entries a day: Play opens the play
 * scene in tournament mode, or, once they are used, a fresh copy of the scene's expired window
 * template (_ExpiredWindow), which its OK destroys. Scores given to the leaderboard
 * page go to the score history, and the page lists them. Online is the phone's connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SelmeZa;
using valteNia;

public class UIStateManager : MonoBehaviour
{
	public const string MenuScene = "IGLMenuScene";
	public const string PlayScene = "GamePlayScene";
	public const int EntriesADay = 3;

	public static UIStateManager Manager { get; private set; }

	static bool sOnline = true;

	public static bool Online
	{
		get { return sOnline; }
		set
		{
			if (sOnline == value)
				return;
			sOnline = value;
			if (Manager != null && Manager.OnConnectionChange != null)
			{
				foreach (Action<bool> handler in Manager.OnConnectionChange.GetInvocationList())
				{
					// A listener from a scene that is gone is dropped, not called.
					UnityEngine.Object owner = handler.Target as UnityEngine.Object;
					if (handler.Target is UnityEngine.Object && owner == null)
						Manager.OnConnectionChange -= handler;
					else
						handler(value);
				}
			}
		}
	}

	public List<GameObject> _Pages;
	public GameObject _ExpiredWindow;
	public Text _TournamentText;
	public Text _LeaderboardText;

	public bool IglEnabled;
	public string CurrentPage = "MainMenu";
	public string PlayerId;
	public CurrencyType currencyType;
	public bool CurrentGamePlayMode;
	public LeaderboardDetail CurrentLeaderboardDetail;
	public string CurrentActivationKey;
	public ScoreHistorySystem ScoreHistorySystem = new ScoreHistorySystem();

	public event Action<bool> OnConnectionChange;

	string mAfterLogin;

	void Awake()
	{
		UIStateManager kept = Manager;
		if (kept != null && kept != this)
		{
			CurrentPage = kept.CurrentPage;
			currencyType = kept.currencyType;
			CurrentGamePlayMode = kept.CurrentGamePlayMode;
			CurrentLeaderboardDetail = kept.CurrentLeaderboardDetail;
			CurrentActivationKey = kept.CurrentActivationKey;
			Destroy(kept.gameObject);
		}
		Manager = this;
		DontDestroyOnLoad(gameObject);
		PlayerId = PlayerPrefs.GetString("IGL_PlayerId");
		ShowPage(CurrentPage);
	}

	void ShowPage(string page)
	{
		CurrentPage = page;
		foreach (GameObject go in _Pages)
			if (go != null)
				go.SetActive(go.name == page);
		// Between scenes (in the play scene) the menu's objects are gone: the page shows at the next load.
		if (page == "TournamentPage" && _TournamentText != null)
			_TournamentText.text = "Daily tournament " + Today().Id + (Played(Today()) ? " (played)" : "");
		else if (page == "LeaderboardListPage" && _LeaderboardText != null)
		{
			string text = "Leaderboard " + CurrentLeaderboardDetail.Id;
			List<int> scores = ScoreHistorySystem.GetScores(PlayerId, (int)currencyType, CurrentLeaderboardDetail.Id);
			for (int i = 0; i < scores.Count; i++)
				text += "\n" + (i + 1) + ". " + PlayerId + " " + scores[i];
			_LeaderboardText.text = text;
		}
	}

	static LeaderboardDetail Today()
	{
		return new LeaderboardDetail { Id = "Daily-" + DateTime.Now.ToString("yyyy-MM-dd") };
	}

	bool Played(LeaderboardDetail detail)
	{
		return ScoreHistorySystem.GetScores(PlayerId, (int)currencyType, detail.Id).Count >= EntriesADay;
	}

	public void SwapToPage(string page)
	{
		ShowPage(page);
	}

	public void SwapToMainMenu()
	{
		ShowPage("MainMenu");
	}

	public void SwapToLogin(bool avatarNext)
	{
		string next = avatarNext ? "AvatarPage" : "CurrencyPage";
		if (string.IsNullOrEmpty(PlayerId))
		{
			mAfterLogin = next;
			ShowPage("LoginPage");
		}
		else
			ShowPage(next);
	}

	public void SignIn()
	{
		PlayerId = "Local-" + Guid.NewGuid().ToString("N").Substring(0, 8);
		PlayerPrefs.SetString("IGL_PlayerId", PlayerId);
		PlayerPrefs.Save();
		ShowPage(mAfterLogin);
	}

	public void SwapToTournamentPage()
	{
		ShowPage("TournamentPage");
	}

	public void PlayTournament()
	{
		LeaderboardDetail detail = Today();
		if (Played(detail))
		{
			Instantiate(_ExpiredWindow);
			return;
		}
		CurrentGamePlayMode = true;
		CurrentLeaderboardDetail = detail;
		CurrentActivationKey = PlayerId + "/" + detail.Id;
		Application.LoadLevel(PlayScene);
	}

	// true shows the main menu once the menu scene is loaded; false keeps the page asked next.
	public void LoadMenuScene(bool mainMenu)
	{
		if (mainMenu)
			CurrentPage = "MainMenu";
		Application.LoadLevel(MenuScene);
	}

	// A score of 0 or more is this entry's result and goes to the history; -1 only shows the page.
	public void SwapToLeaderboardListPage(LeaderboardDetail detail, double score, string activationKey)
	{
		if (score >= 0)
			ScoreHistorySystem.AddScore(PlayerId, (int)currencyType, detail.Id, (int)score);
		CurrentLeaderboardDetail = detail;
		ShowPage("LeaderboardListPage");
	}

	public void OpenMoreGames()
	{
		Application.OpenURL("https://example.com/more-games");
	}

	public static class GameAPI
	{
		// Answers after one frame, from the score history while online, with an error while offline.
		public static IEnumerator GetPlayerRankDetail(string playerId, string leaderboardId, CurrencyType currency, RankDetailCallback callback)
		{
			yield return null;
			if (!Online)
			{
				callback("No connection", null);
				yield break;
			}
			List<int> scores = Manager.ScoreHistorySystem.GetScores(playerId, (int)currency, leaderboardId);
			callback(null, scores.Count > 0 ? new RankDetail { Score = scores[0] } : null);
		}
	}
}
