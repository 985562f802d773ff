/*
 * Starts a run by hiding the start UI and additively loading the Runner scene. It ends a run after
 * a short delay, either by sending the rounded distance score to the leaderboard page or by
 * returning to the menu, depending on the current play mode.
 */
using UnityEngine;
using System.Collections;

public class GameStateManager : MonoBehaviour
{
	public float score;
	public GameUIManager uiManager;

	void Start()
	{
		if(uiManager == null)
			uiManager = FindObjectOfType(typeof(GameUIManager)) as GameUIManager;
	}

	public void GameStart()
	{
		uiManager.TapToPlayObject.SetActive(false);
		uiManager.DisableStartUI();
		Application.LoadLevelAdditive("Runner");
	}

	public void SelectEndGame()
	{
		StartCoroutine("DoGameEnd");
	}

	private IEnumerator DoGameEnd()
	{
		yield return new WaitForSeconds(0.2f);
		
		if(UIStateManager.Manager.CurrentGamePlayMode)
		{
			LoadLeaderboard();
		}
		else
		{
			UIStateManager.Manager.LoadMenuScene (true);
		}
	}
	
	public void LoadLeaderboard()
	{	
		print("load leader board");
		score = GameManager.instance._ScoreHandler._fDisplayDistance;
		// Rounds to the nearest whole number before the leaderboard gets it, e.g. 123.6 becomes
		// 124.
		double realTimeScore = (Mathf.RoundToInt(score));

		UIStateManager.Manager.LoadMenuScene (false);
				            	
	  	UIStateManager.Manager.SwapToLeaderboardListPage (
	                UIStateManager.Manager.CurrentLeaderboardDetail,
	                realTimeScore,
	                UIStateManager.Manager.CurrentActivationKey);
		

	}
}
