/*
 * Runs the play screen. At start it hides the running and end panels. In tournament mode it shows
 * the leaderboard banner and requests the player's rank, and otherwise it shows the back button.
 * BestScore comes either from the online rank result or from the local score history. Connection
 * changes switch between these two sources.
 */
using UnityEngine;

using UnityEngine.UI;
using valteNia;	

public class GameUIManager : MonoBehaviour {

	public GameObject LeaderboardButton;
	public GameObject BannerObject;
	public GameObject BackButton;

	public GameObject TapToPlayObject;
	public GameObject GameIsRunningObject;
	public GameObject EndGameObject;

	public RawImage BannerArea;

	public Text CurrentScoreText;
	public Text BestScoreText;

	private string BestScore;

	private bool m_Online = true;

	/// <summary>
	/// The rank request is only started here, and the game is then started at once. BestScore
	/// therefore stays unset until the callback or the offline lookup fills it.
	/// </summary>
	private  void Start ()
	{
		GameIsRunningObject.SetActive(false);
		EndGameObject.SetActive(false);

		if(UIStateManager.Manager.CurrentGamePlayMode)
		{
			LeaderboardListScript.SetBanner(BannerArea, UIStateManager.Manager.CurrentLeaderboardDetail);
			
			StartCoroutine(UIStateManager.GameAPI.GetPlayerRankDetail(
				UIStateManager.Manager.PlayerId, //PlayerId
				UIStateManager.Manager.CurrentLeaderboardDetail.Id, //LeaderboardId
				UIStateManager.Manager.currencyType,
				OnGetRankDetails
			));
		}
		else
		{
			BackButton.SetActive(true);
		}

		GameObject.Find("GameStateManager").GetComponent<GameStateManager>().GameStart();

		UIStateManager.Manager.OnConnectionChange += Manager_OnConnectionChange;
	}

	void Manager_OnConnectionChange(bool online)
	{
		// This acts only on a real change. Because m_Online starts true, a first report of online
		// does nothing, while a first report of offline loads the local high score.
		if(m_Online != online)
		{
			if(online)
			{
				//Went Online
				StartCoroutine(UIStateManager.GameAPI.GetPlayerRankDetail(
					UIStateManager.Manager.PlayerId, //PlayerId
					UIStateManager.Manager.CurrentLeaderboardDetail.Id, //LeaderboardId
					UIStateManager.Manager.currencyType,
					OnGetRankDetails
				));
			}
			else
			{
				GetHighScoreOffline(UIStateManager.Manager.CurrentLeaderboardDetail);
			}
		}
		
		m_Online = online;
	}

	void OnGetRankDetails(string errorString, RankDetail result, params object[] userParam)
	{
		// An empty error string means success, and a null result leaves the best score at "0". Any
		// error falls back to the locally stored scores.
		if(string.IsNullOrEmpty(errorString))
		{
			BestScore = "0";
			if(result != null)
				BestScore = result.Score.ToString();
		}
		else
		{
			GetHighScoreOffline(UIStateManager.Manager.CurrentLeaderboardDetail);
		}
	}

	void GetHighScoreOffline(LeaderboardDetail detail)
	{
		BestScore = UIStateManager.Manager.ScoreHistorySystem.GetHighScore(
			UIStateManager.Manager.PlayerId,
			(int)UIStateManager.Manager.currencyType,
			detail
		).ToString();
	}

	public bool _HasBestScore
	{
		get
		{
			return BestScore != null;
		}
	}

	public int _PlayerBestScore
	{
		get
		{
			return int.Parse(BestScore);
		}
	}

	public void SelectLeaderboard()
	{
		UIStateManager.Manager.LoadMenuScene(false);
		print ("CurrentLeaderboardDetail = " + UIStateManager.Manager.CurrentLeaderboardDetail);
		print ("CurrentActivationKey = " + UIStateManager.Manager.CurrentActivationKey);
		UIStateManager.Manager.SwapToLeaderboardListPage(
			UIStateManager.Manager.CurrentLeaderboardDetail, 
			-1, 
			UIStateManager.Manager.CurrentActivationKey);

	}

	public void SelectBack()
	{
		UIStateManager.Manager.LoadMenuScene(true);
	}

	public void DisableStartUI()
	{
		BackButton.SetActive(false);
		LeaderboardButton.SetActive(false);
		BannerObject.SetActive(false);

		if(UIStateManager.Manager.CurrentGamePlayMode && BestScore != null)
		{
			print("best score = " + BestScore);
		}
	}
}
