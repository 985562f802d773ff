/*
 * Shows the result of a finished level. Start scores the run like the game-over screen plus a
 * fixed win bonus, updates the stored best score and lifetime coin total, then awards stars. Retry
 * points the obstacle manager at the level just played, while Next does not change the level to
 * load. Both Retry and Next then run Delay, which resets the run, loads obstacles from
 * _iLevelToLoad and returns to GamePlayScreen. Home reloads the Runner scene.
 */
using UnityEngine;
using System.Collections;

public class LevelCompletedGUIItemsManager : GUIItemsManager 
{
	//=========>>>>DATAMEMBERS
	public Texture2D[] _Stars;
	public GUIItemImage _StarsImage;
	public GUIText _score;
	public GUIText _Best;
	public int _1StarTarget;
	public int _2StarsTarget;
	public int _3StarsTarget;
	private ScoresHandler mScoresHandler;
	private GameManager _GameManager;
	private int mCurrentScore=0;
	/// <summary>
	/// Added to every completed level's score. For example, 20 coins and distance 350.6 give 200 +
	/// 350 + 1000 = 1550.
	/// </summary>
	private int miWinBonus = 1000;
	//=========>>>>FUNCTIONS
	/*      MonoBehavbiour ===========>>>>*/
	// Use this for initialization
	#region MonoBehavbiour
	void Start () 
	{
		Init();
		_GameManager = GameManager.instance;
		mScoresHandler = _GameManager._ScoreHandler;
		mCurrentScore = (mScoresHandler._TotalCoinsCount * 10) + ((int)mScoresHandler._fDisplayDistance)+miWinBonus;
		_score.text = mCurrentScore+" ";
		if (mCurrentScore > PlayerPrefs.GetInt("Best"))
		{
			PlayerPrefs.SetInt ("Best", mCurrentScore);
			_Best.text =""+mCurrentScore;
		}
		else
		{
			_Best.text = ""+PlayerPrefs.GetInt("Best");
		}
		mScoresHandler._CompleteCollectableCoins += mScoresHandler._TotalCoinsCount;
		PlayerPrefs.SetInt("TotalGameCoins" , mScoresHandler._CompleteCollectableCoins);
		
		SetStars();
	}
	#endregion
	private void SetStars()
	{
		// Stars are stored per level under a key like "3LevelNumber", where the level number
		// starts at 1; the finish trigger kept the index of the level just played.
		int _Level = (_GameManager._LevelEdit._LevelNo+1);
		
		// Dividing by 1 means every coin must be collected for 3 stars, and half of them (integer
		// division) for 2; a better stored result is kept.
		if (mScoresHandler._TotalCoinsCount >= (_GameManager._CoinsGenerator._iNumberofCoinsToGen/1) )
		{
			// _Stars holds the one-, two- and three-star textures at indexes 0 to 2.
			_StarsImage.GetComponent<GUITexture>().texture = _Stars[2];
			// Three is written outright, since no stored value can be higher.
			PlayerPrefs.SetInt(_Level+"LevelNumber" , 3);
		}
		else if (mScoresHandler._TotalCoinsCount >= (_GameManager._CoinsGenerator._iNumberofCoinsToGen/2) )
		{
			// With 25 coins to generate, collecting 25 gives three stars. 25/2 is 12, so 12 to 24
			// coins give two stars and 0 to 11 give one.
			_StarsImage.GetComponent<GUITexture>().texture = _Stars[1];
			PlayerPrefs.SetInt(_Level+"LevelNumber" , Mathf.Max(2, PlayerPrefs.GetInt(_Level+"LevelNumber")));
		}
		else 
		{
			_StarsImage.GetComponent<GUITexture>().texture = _Stars[0];
			PlayerPrefs.SetInt(_Level+"LevelNumber" , Mathf.Max(1, PlayerPrefs.GetInt(_Level+"LevelNumber")));
		}
	}
	/*      Events ===========>>>>*/
	#region Events
	/// <summary>
	/// Sound
	/// </summary>
	/// <param name="item"></param>

	public override void OnSelectedEvent(GUIItem item)
	{
		AudioHandler.AudioInstance.PlayButtonClickSoundSound();
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name == "RetryButton")
			{
				// Retry points the next load at the level just played. LoadNextLevelObstacles in
				// Delay reads _iLevelToLoad.
				_GameManager._ObstacleManager._iLevelToLoad = _GameManager._LevelEdit._LevelNo;
				StartCoroutine(Delay());
			}
			else if (item.name == "HomeButton")
			{
				_screenManager.LoadScreen("HomeScreen");
				Application.LoadLevel("Runner");
			}
			else if (item.name == "NextButton")
			{
				StartCoroutine(Delay());

			}
		}

	}
	#endregion
	IEnumerator Delay()
	{
		// Even a zero-second wait moves the reset to a later frame, after this selection event has
		// returned.
		yield return new WaitForSeconds(0);
		print("_iLevelToLoad = " + _GameManager._ObstacleManager._iLevelToLoad);
		_GameManager._eGamestates = eGameStates.eGameReady ;
		_GameManager._PathPoolManager.ResetthePath();
		_GameManager._PlayerController.ResetPlayer();
		_GameManager._EnvirornmentHandler.ResetEnvirornment();
		_GameManager._ObstacleManager.LoadNextLevelObstacles();
		_GameManager._LevelEdit.ResetLevelTime();
		// Run counters are zeroed after the subsystems reset and before GamePlayScreen loads, so
		// the new run's HUD starts from 0.
		mScoresHandler._fDisplayDistance = 0;
		mScoresHandler._TotalCoinsCount = 0;
		_screenManager.LoadScreen("GamePlayScreen");
	}
}
