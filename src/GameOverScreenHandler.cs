/*
 * Shows the finished run's score and best score, saves them, and handles the Retry and Home
 * buttons. Start scores the run from the shared ScoresHandler as coins times ten plus whole
 * distance, updates the stored best and the lifetime coin total, sends the score out, then fetches
 * an ad head. A selection made while settled requests a full-screen ad and leaves the screen.
 * After Retry, OnExitAnimationCompleted resets the GameManager subsystems and run counters for a
 * new run. The selection, back and exit-animation handlers all call RemoveAdHeads, whose flag lets
 * the removal run at most once per screen instance.
 */
using UnityEngine;
using System.Collections;
using GreedyGame.Runtime;
using GreedyGame.Runtime.Common;
public class GameOverScreenHandler : GUIItemsManager {
    //=========>>>>DATAMEMBERS

    private ScoresHandler mScoresHandler;
    private GameManager mGameManager;

    public GUIText _score;
    public GUIText _Best;


    /// <summary>
    /// Score of the finished run, used for the best-score check and the Send_Score request.
    /// </summary>
    private int mCurrentScore;
    /// <summary>
    /// Name of the last selected item, read after the exit animation to decide whether to reset for
    /// a retry. It is stored even when the selection is ignored because the screen is not settled.
    /// </summary>
    private string pStr;
    public GameObject _LoadingScreen;
    private bool mbIsLOading = true;
    /// <summary>
    /// Becomes true on the first RemoveAdHeads call, so later exit paths skip the removal.
    /// </summary>
    private bool mbIsRemoved = false;
    //=========>>>>FUNCTIONS

    /*      MonoBehavbiour ===========>>>>*/

    // Use this for initialization
    void Start()
    {
        Init();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        mGameManager = GameManager.instance;
        mScoresHandler = mGameManager._ScoreHandler;
        AudioHandler.AudioInstance.PlayCoinClimpseSound();
        // Worked example: 37 coins and a display distance of 412.8 give 370 + 412 = 782, because
        // the cast drops the fraction.
        mCurrentScore = (mScoresHandler._TotalCoinsCount * 10) + (int)mScoresHandler._fDisplayDistance;
        _score.text = mCurrentScore + " ";
        // PlayerPrefs.GetInt returns 0 when "Best" was never saved, so any positive score becomes
        // the first best. An equal score keeps the stored value.
        if (mCurrentScore > PlayerPrefs.GetInt("Best"))
        {
            PlayerPrefs.SetInt("Best", mCurrentScore);
            _Best.text = "" + mCurrentScore;
        }
        else
        {
            _Best.text = "" + PlayerPrefs.GetInt("Best");
        }

        // The lifetime total is saved under TotalGameCoins two lines down. The run's own coin
        // count stays as it is here and is zeroed only on Retry.
        mScoresHandler._CompleteCollectableCoins += mScoresHandler._TotalCoinsCount;
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Score, ""+mCurrentScore, null);
        PlayerPrefs.SetInt("TotalGameCoins", mScoresHandler._CompleteCollectableCoins);
        GreedyAdManager.Instance.FetchAdHead("float-1450");
    }
    /*      Events ===========>>>>*/
    /// <summary>
    /// What to do Once you selectoina made
    /// </summary>
    /// <param name="item"></param>
    public override void OnSelectedEvent(GUIItem item)
    {
        pStr = item.name;
        AudioHandler.AudioInstance.PlayButtonClickSoundSound();
        // Outside the Settled state the click sound still plays, but the selection does nothing
        // else.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "RetryButton")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads , "3", null);
                // Retry does not reload the scene. The per-run reset waits for
                // OnExitAnimationCompleted, which checks pStr.
                GameManager.instance.LoadGamePlay();
            }
            else if (item.name == "HomeButton")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads , "3", null);
                // Home reloads the Runner scene instead of resetting subsystems in place.
                Application.LoadLevel("Runner");
            }
            RemoveAdHeads();
        }

    }
    /// <summary>
    /// Shows the loading screen for pTime seconds, keeping mbIsLOading true until it hides it
    /// again.
    /// </summary>
    IEnumerator Delay(float pTime)
    {
        mbIsLOading = true;
        _LoadingScreen.SetActive(true);
        yield return new WaitForSeconds(pTime);
        _LoadingScreen.SetActive(false);
        mbIsLOading = false;
    }

    /*          OTHERS ===========>>>>*/
    public override void OnExitAnimationCompleted()
    {
        // Clears the power-up and magnet timers and the blink effect before deleting coins. It
        // then puts the game back to eGameReady and resets path, player, environment, obstacles,
        // level time and coin generation. Distance and coin count are zeroed so the new run's
        // score starts at 0.
        if (pStr == "RetryButton")
        {
            mGameManager._CoinsGenerator.miPowerUpTimer = 0;
            mGameManager._CoinsGenerator._iMagnetTimer = 0;
            mGameManager._CoinsGenerator.BlinkEffeck(false);
            GameManager.instance._CoinsGenerator.mbIsrestart = false;
            mGameManager._CoinsGenerator.OnReStartDeleteCoins();
            mGameManager._eGamestates = eGameStates.eGameReady;
            mGameManager._PathPoolManager.ResetthePath();
            mGameManager._PlayerController.ResetPlayer();
            mGameManager._EnvirornmentHandler.ResetEnvirornment();
            mGameManager._ObstacleManager.ResetObstacles();
            mGameManager._LevelEdit.ResetLevelTime();
            mGameManager._CoinsGenerator.ResetCoinGeneration();
            mScoresHandler._fDisplayDistance = 0;
            mScoresHandler._TotalCoinsCount = 0;
        }
        RemoveAdHeads();
    }
    public override void OnBackButton()
    {
        // Back loads the home screen and then reloads the Runner scene.
        _screenManager.LoadScreen("HomeScreen");
        Application.LoadLevel("Runner");
        RemoveAdHeads();
    }
    private void RemoveAdHeads()
    {
        if (!mbIsRemoved)
        {
            mbIsRemoved = true;
            GreedyAdManager.Instance.RemoveAllAdHead();
        }
    }
}
