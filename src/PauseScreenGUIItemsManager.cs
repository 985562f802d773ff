/*
 * Runs the pause overlay during gameplay. Start activates background full-screen ads and fetches
 * an ad head. The resume, retry and home buttons, and the back button, record a selection, switch
 * to Exiting and register SelfDestroyLocal to run when exiting finishes. Once the exit animation
 * completes, OnExitAnimationCompleted applies the choice: home reloads the "Runner" scene, resume
 * returns to gameplay, and retry resets the subsystems one by one before reloading gameplay.
 * RemoveAdHeads can be reached from several paths, but the mbIsRemoved flag makes it clear the ad
 * heads only once.
 */
using UnityEngine;
using GreedyGame.Runtime.Common;
public class PauseScreenGUIItemsManager : GUIItemsManager
{
	enum eSelectionType
	{
		None,
		Resume,
		Retry,
		Home
	}

	/// <summary>
	/// This must be set before State becomes Exiting, because OnExitAnimationCompleted reads it to
	/// decide what to do.
	/// </summary>
	eSelectionType meSelectionType;
	GameManager mGameManager;
	public GameObject _GoGamePlayScreen;
	/// <summary>
	/// Once set, later calls to RemoveAdHeads return immediately.
	/// </summary>
	bool mbIsRemoved;
	int miCoinsCount ;
	int miSuperCoins;
	
	void Start ()
	{
		Init ();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		mGameManager = GameManager.instance;
		miCoinsCount = mGameManager._CoinsGenerator.CoinsList.Count;
		miSuperCoins = mGameManager._CoinsGenerator.SuperCoinsList.Count;
		GreedyAdManager.Instance.FetchAdHead("float-1449"); 
	}
	/// <summary>
	/// The back button acts like Resume but shows no full-screen ad.
	/// </summary>
	public override void OnBackButton ()
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			meSelectionType = eSelectionType.Resume;
			State = eGUI_ITEMS_MANAGER_STATE.Exiting;
			onExitCompleteCallBack = SelfDestroyLocal;
			RemoveAdHeads ();  
		}
		
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		AudioHandler.AudioInstance.PlayButtonClickSoundSound ();
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			if (item.name == "ResumButton") {
				meSelectionType = eSelectionType.Resume;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroyLocal;
			} else if (item.name == "RetryButton") {
				// Retry and Home both request a full-screen ad with id "2". Resume does not.
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2", null);
				meSelectionType = eSelectionType.Retry;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroyLocal;
			} else if (item.name == "HomeButton") {
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2", null);
				meSelectionType = eSelectionType.Home;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroyLocal;
			}
			// Runs for any tap made while settled, including names that match no button.
			_screenManager.EnableInput ();
			RemoveAdHeads ();   
		}
	}

	public override void OnEntryAnimationCompleted ()
	{
	}

	public override void OnExitAnimationCompleted ()
	{
		// The swipe state is cleared before any branch, so a swipe left over from before the pause
		// is discarded.
		GameManager.instance._PlayerController._SwipeStatus = eSwipeStatus.None;
		switch (meSelectionType) {
		case eSelectionType.Home:
			// Every selection other than None sets timeScale back to 1, which is normal speed,
			// before it continues.
			Time.timeScale = 1;
			Application.LoadLevel ("Runner");
			break;
		case eSelectionType.Resume:
			Time.timeScale = 1;
			print (meSelectionType);
			GameManager.instance._eGamestates = eGameStates.eGameplay;
			break;
		case eSelectionType.Retry:
			Time.timeScale = 1;
			// The state is set to None before the power-up, magnet and coin state is cleared. It
			// is set to eGameReady before the path, player, environment, obstacles, level time and
			// coin generation are reset, and LoadGamePlay is called last.
			mGameManager._eGamestates = eGameStates.None;
			mGameManager._PlayerController._PlayerActionState = ePlayerActionState.Idle;
			mGameManager._CoinsGenerator.miPowerUpTimer = 0;
			mGameManager._CoinsGenerator._iMagnetTimer = 0;
			mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eNone;
			mGameManager._CollisionManager.ChangeCharacter ();
			mGameManager._CoinsGenerator.BlinkEffeck (false);
			mGameManager._PlayerController.mPlayerBody.useGravity = true;
			mGameManager._CoinsGenerator.OnReStartDeleteCoins ();
			mGameManager._CoinsGenerator.mbIsrestart = true;
			
			mGameManager._eGamestates = eGameStates.eGameReady;
			mGameManager._PathPoolManager.ResetthePath ();
			mGameManager._PlayerController.ResetPlayer ();
			mGameManager._EnvirornmentHandler.ResetEnvirornment ();
			mGameManager._ObstacleManager.TotalVehicles = 100;
			mGameManager._ObstacleManager.ResetObstacles ();
			mGameManager._LevelEdit.ResetLevelTime ();
			mGameManager._CoinsGenerator.ResetCoinGeneration ();
			// Distance and this run's coin count are zeroed, but _CompleteCollectableCoins is left
			// unchanged.
			mGameManager._ScoreHandler._fDisplayDistance = 0;
			mGameManager._ScoreHandler._TotalCoinsCount = 0;
			GameManager.instance.LoadGamePlay ();
			break;
		default:
			break;
		}
		RemoveAdHeads ();   
	}

	/// <summary>
	/// Used as the exit callback, and it destroys the whole overlay object.
	/// </summary>
	void SelfDestroyLocal ()
	{
		Destroy (gameObject);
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
