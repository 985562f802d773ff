/*
 * Drives the in-run HUD and reacts to the shared game state every frame. Awake sets up the HUD for
 * IGL or normal play, asks for a bottom banner, turns background full ads off and schedules an ad
 * head five seconds later. Update refreshes the distance and, in IGL, the best score. When the
 * state reaches eGameOver, Update clears the state on failure, or on success steps the camera
 * status toward loading LevelCompletedScreen. The pause button and the Escape key both set the
 * time scale to zero, switch to eGamePause and open the PauseScreen popup.
 */
using UnityEngine;
using System.Collections;
using GreedyGame.Runtime;
using GreedyGame.Runtime.Common;
public class GamePlayScreenHandler : GUIItemsManager {

    #region Datamembers
    public GUIText _DistanceText;
    public GUIText _TotalCoinsText;
    public GUIText _TimerText;
    public GameObject _BestScoreBg;
    public GUIText _BestScoreText;
    public GameObject _PauseButton;

    private GameManager _GameManager;
    private ScoresHandler _ScoresHandler;
    /// <summary>
    /// Counts frames spent in eGameplay. It is reset to 0 while reviving and passed to
    /// Calculatetime.
    /// </summary>
    private float TimeerCount = 0;
    private float sec = 0;
    /// <summary>
    /// Guards RemoveAdHeads so that ad heads are removed once per fetch.
    /// </summary>
    private bool mbIsRemoved = false;
    /// <summary>
    /// Looked up only in IGL mode and null otherwise, which is why Update checks it before reading
    /// the best score.
    /// </summary>
    private GameUIManager mGameUIManager;
    #endregion
    #region Private Functions
    #region MonoBehavbiour
    // Use this for initialization
    void Awake()
    {
		// The pause button starts hidden either way and Update shows it once play begins outside
		// IGL; in IGL the best score is shown instead.
		if (GameManager._IsIGLRunning) {
			_PauseButton.SetActive (false);
			_BestScoreBg.SetActive (true);
			_BestScoreText.gameObject.SetActive (true);
			mGameUIManager = FindObjectOfType<GameUIManager> ();
		} else {
			_PauseButton.SetActive (false);
			_BestScoreBg.SetActive (false);
			_BestScoreText.gameObject.SetActive (false);
		}
        Init();
        _GameManager = GameManager.instance;
        _ScoresHandler = _GameManager._ScoreHandler;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads ,"" , null);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		// Invoke finds the method by its name string, so renaming AdHead would stop the delayed
		// fetch without a compile error.
		Invoke("AdHead",5.0f);
    }

	private void AdHead(){
		// A tap before this removed nothing of it, so the exit must still remove it.
		mbIsRemoved = false;
		GreedyAdManager.Instance.FetchAdHead("float-1448");
	}
    // Update is called once per frame
    void Update()
    {
        if (_GameManager._eGamestates == eGameStates.eGameplay)
        {
            // Set on every gameplay frame: hidden in IGL, shown otherwise.
            _PauseButton.SetActive(!GameManager._IsIGLRunning);
            TimeerCount = TimeerCount + 1;
            Calculatetime(TimeerCount);
        }
        else if (_GameManager._eGamestates == eGameStates.eGameRevivie)
        {
            TimeerCount = 0;
        }
        // The distance text is refreshed every frame in every state, not only during play.
        _DistanceText.text = _ScoresHandler._fDisplayDistance + "";
        if (mGameUIManager != null && mGameUIManager._HasBestScore)
        {
            _BestScoreText.text = mGameUIManager._PlayerBestScore + "";
        }
        if (_GameManager._eGamestates == eGameStates.eGameOver)
        {
            if (_GameManager._eLevelStatus == eLevelStatus.Failed)
            {
                // Setting the state to None stops this branch from running again on later frames.
                _GameManager._eGamestates = eGameStates.None;
            }
            else if (_GameManager._eLevelStatus == eLevelStatus.Success)
            {
                // Success takes several frames. First eNone is switched to eRotate. Once the
                // camera status reads eComopleted, the completion screen loads and both statuses
                // are cleared, so the screen loads only once.
                if (_GameManager._eCameraStatus == eCameraStatus.eComopleted)
                {
                    _screenManager.LoadScreen("LevelCompletedScreen");
                    _GameManager._eCameraStatus = eCameraStatus.eNone;
                    _GameManager._eGamestates = eGameStates.None;
                }
                else if (_GameManager._eCameraStatus == eCameraStatus.eNone)
                {
                    _GameManager._eCameraStatus = eCameraStatus.eRotate;
                }

            }
        }

        // Message for esc button.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape is ignored while the screen is exiting. In IGL nothing happens after the log
            // line.
            if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
            {
                print("EscapeButton Pressed");
				if (GameManager._IsIGLRunning) {
					return;
				}
                CustomBackButton();
                // Ad heads are removed on Escape even when the state was not gameplay and nothing
                // was paused.
                RemoveAdHeads();
            }
        }
    }
    #endregion

    #region Events
    /// <summary>
    /// Shows the time.
    /// </summary>
    private void Calculatetime(float ptime)
    {
    }
    /// <summary>
    /// What to do Once you selectoina made
    /// </summary>
    /// <param name="item"></param>
    public override void OnSelectedEvent(GUIItem item)
    {
        AudioHandler.AudioInstance.PlayButtonClickSoundSound();
        // Any settled selection removes ad heads, not only the pause button.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (_GameManager._eGamestates == eGameStates.eGameplay)
            {
                if (item.name == "PauseButton")
                {
                    // A time scale of 0 stops scaled time, freezing physics and scaled-time waits
                    // until something sets the time scale back.
                    Time.timeScale = 0;
                    _GameManager._eGamestates = eGameStates.eGamePause;

                    _PauseButton.SetActive(false);
                    _GameManager._PopUpScreenManager.LoadScreen("PauseScreen");
                }
            }
            RemoveAdHeads();

        }

    }

    /// <summary>
    /// Uses the same pause path as the pause button, but leaves the button's visibility unchanged.
    /// </summary>
    private void CustomBackButton()
    {
        if (_GameManager._eGamestates == eGameStates.eGameplay)
        {
            if (_GameManager._eGamestates == eGameStates.eGameplay)
            {
                Time.timeScale = 0;
                _GameManager._eGamestates = eGameStates.eGamePause;

                _GameManager._PopUpScreenManager.LoadScreen("PauseScreen");
            }

        }
    }

    /// <summary>
    /// Adds scale and delay actions to the coin text on each call and runs them in sequence. The
    /// text doubles its scale over 0.05 s, holds for 0.05 s, then scales back over 0.05 s.
    /// </summary>
    private IEnumerator ZoomingAnimation()
    {
        GameObject cointext = _TotalCoinsText.gameObject;

        CScaleTo scaleUp = cointext.AddComponent<CScaleTo>();
        CScaleTo scaleDown = cointext.AddComponent<CScaleTo>();
        CDelayTime delay = cointext.AddComponent<CDelayTime>();

        CSequence sequence = cointext.AddComponent<CSequence>();


        scaleUp.actionWith(cointext , new Vector2(cointext.transform.localScale.x * 2.0f, cointext.transform.localScale.y * 2.0f) , 0.05f);
        // The target is read before any action runs, so it is the size the text had when the
        // coroutine started.
        scaleDown.actionWith(cointext , new Vector2(cointext.transform.localScale.x , cointext.transform.localScale.y) , 0.05f);
        delay.actionWithDuration(0.05f);

        sequence.actionWithActions(new CAction[] { scaleUp , delay , scaleDown });
        sequence.runAction();

        yield return null;
    }

    #endregion


    #region Others
    public override void OnExitAnimationCompleted()
    {
        // When the exit animation ends, this is the screen's last call that removes its ad heads.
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
    #endregion
    #endregion
}
