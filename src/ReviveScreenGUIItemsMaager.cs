/*
 * Runs the revive prompt shown when a run ends. Start sets a 10-second countdown, shows the cost
 * of 100 coins, appends the player's total to its label, and fetches an ad head. Update counts the
 * timer down and selects No when it drops below 1. Yes revives only if ValueForRespawn succeeds;
 * otherwise the cost text zooms. Once the exit animation completes, No sets the game state to game
 * over and Yes resets the player for a revive. For No, SelfDestroyLocal waits 0.4 seconds, then
 * loads GameOverScreen and destroys this object.
 */
using UnityEngine;
using System.Collections;
using GreedyGame.Runtime.Common;

public class ReviveScreenGUIItemsMaager : GUIItemsManager
{

	enum eSelectionType
	{
		None,
		Yes,
		No,
		Skip
	}

	public GUIText _CountDownTxt;
	eSelectionType meSelectionType;
	/// <summary>
	/// Seconds left before No is chosen automatically, counting down from 10.
	/// </summary>
	float mTimer;
	bool mStartTimer;
	public GUIText _coinsText;
	public GUIText _TotalCoinsText;
	int miCoinsCount;

	bool mbIsRemoved;

	void Start ()
	{
		Init ();
		mTimer = 10;
		mStartTimer = true;
		// The 100 shown here is the same amount that ValueForRespawn passes to IsPurchase.
		_coinsText.text = 100 + string.Empty;
		// += appends to the label's existing text instead of replacing it.
		_TotalCoinsText.text += " " + GameManager.instance._ScoreHandler._CompleteCollectableCoins;
		miCoinsCount = GameManager.instance._CoinsGenerator.CoinsList.Count;
		GreedyAdManager.Instance.FetchAdHead("float-1450"); 
	}

	void Update ()
	{
		if (mStartTimer) {
			mTimer -= 1 * Time.deltaTime;
			// The cast truncates, so 9.7 seconds left shows as "9". At 0.99 the text "0" is
			// written, and then the check below selects No.
			_CountDownTxt.text = (int)mTimer + string.Empty;
			if (mTimer < 1) {
				meSelectionType = eSelectionType.No;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroyLocal;
				// Clearing the flag makes the automatic No happen only once.
				mStartTimer = false;
			}
			
		}
	}

	public override void OnSelectedEvent (GUIItem item)
	{
		AudioHandler.AudioInstance.PlayButtonClickSoundSound ();

		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			if (item.name == "YesButton") {
				meSelectionType = eSelectionType.Yes;
					// If this check fails, the method returns before RemoveAdHeads, so the screen
					// stays settled and the ad head stays shown.
					if (ValueForRespawn)
					{
						GameManager.instance._PlayerController.mPlayerBody.useGravity = true;
						mStartTimer = false;
						GameManager.instance._CoinsGenerator._iMagnetTimer = 0;
						GameManager.instance._CoinsGenerator.miPowerUpTimer = 0;
						State = eGUI_ITEMS_MANAGER_STATE.Exiting;
						onExitCompleteCallBack = SelfDestroyLocal;
					} 
					else 
					{
						Debug.Log ("Insufficient money");

						ZoomingAnim();
						return;
					}
			} else if (item.name == "NoButton") {
				GameManager.instance._CoinsGenerator._iMagnetTimer = 0;
				GameManager.instance._CoinsGenerator.miPowerUpTimer = 0;
				
				GameManager.instance._PlayerController.mPlayerBody.useGravity = true;
				meSelectionType = eSelectionType.No;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroyLocal;
			}
			RemoveAdHeads ();   
		}
	}

	/// <summary>
	/// Each vehicle's GameObject is destroyed first and the list is cleared afterwards, because
	/// clearing it inside the foreach would break the iteration.
	/// </summary>
	public void VehicalsDestroyOnRetry ()
	{

		Debug.Log ("Vehicals = " + GameManager.instance._ObstacleManager.Vehicles.Count);
		foreach (Transform trans in GameManager.instance._ObstacleManager.Vehicles) {

			Destroy (trans.gameObject);
		}
		GameManager.instance._ObstacleManager.Vehicles.Clear ();
	}

	public bool ValueForRespawn{
		get{
			return GameManager.instance._ScoreHandler.IsPurchase (100);
			
		}
		
	}
	/// <summary>
	/// The flag blocks a new zoom until ForceStop clears it 0.3 seconds later, which is longer than
	/// the zoom's 0.15-second sequence.
	/// </summary>
	bool IsZooming;
	void ZoomingAnim ()
	{
		if (!IsZooming) {
			IsZooming = true;
			StartCoroutine ("ForceStop");
			// Zoom effect
			GameObject go = _coinsText.gameObject;			
			CScaleTo ZoomIn = go.AddComponent<CScaleTo> ();
			CScaleTo ZoomOut = go.AddComponent<CScaleTo> ();
			CDelayTime DelayPattern = go.AddComponent<CDelayTime> ();
			CSequence seqPattern = go.AddComponent<CSequence> ();
			// At a scale of (1,1), the text grows to (2,2) in 0.05 seconds, holds for 0.05
			// seconds, then returns to (1,1) in 0.05 seconds.
			ZoomIn.actionWith (go, new Vector2 (go.transform.localScale.x * 2, go.transform.localScale.y * 2), 0.05f);
			ZoomOut.actionWith (go, new Vector2 (go.transform.localScale.x, go.transform.localScale.y), 0.05f);
			DelayPattern.actionWithDuration (0.05f);
			seqPattern.actionWithActions (ZoomIn, DelayPattern, ZoomOut);
			seqPattern.runAction ();
		}
	}

	IEnumerator ForceStop ()
	{
		yield return new WaitForSeconds (0.3f);
		IsZooming = false;
	}

	public override void OnEntryAnimationCompleted ()
	{
	}

	public override void OnExitAnimationCompleted ()
	{
		// Skip and None do nothing here.
		switch (meSelectionType) {
		case eSelectionType.No:
			GameManager.instance._eGamestates = eGameStates.eGameOver;
			break;
		case eSelectionType.Yes:
			GameManager.instance._PlayerController.ResetPlayerOnRevive ();
			break;
		case eSelectionType.Skip:
			break;
		default:
			break;
		}
		RemoveAdHeads ();   
	}
	
	/// <summary>
	/// Called through Invoke by name, so renaming this method also requires changing the string in
	/// SelfDestroyLocal.
	/// </summary>
	void mDelayForDeletingGeneratedCoins ()
	{
		GameManager.instance._MainScreenManger.LoadScreen ("GameOverScreen");
		Destroy (gameObject);
	}
	/// <summary>
	/// The guard turns repeated exit callbacks into no-ops, so the delayed load is scheduled only
	/// once.
	/// </summary>
	bool iscalled;
	void SelfDestroyLocal ()
	{
		if (iscalled) {
			return;
		}
		iscalled = true;
		// Yes destroys the object at once. No waits 0.4 seconds before loading the game-over
		// screen.
		if(meSelectionType!=eSelectionType.No){
			Destroy (gameObject);
		}
		else
		{
			Invoke ("mDelayForDeletingGeneratedCoins",0.4f);
		}
	}
	void RemoveAdHeads()
	{
		if (mbIsRemoved) {
			return;			
		}
		mbIsRemoved = true;
		GreedyAdManager.Instance.RemoveAllAdHead(); 
	}
}
