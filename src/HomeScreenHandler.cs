/*
 * Runs the main menu. Awake sends an Initialize request. Start places the help button's entry end
 * point for the build type, turns background full ads on and, once per instance, spawns the logo
 * at pos, marks the page as HomePage, shows the lifetime coin total and asks for a top banner. The
 * leaderboard button's visibility is set 0.03 s later from the build type. Most menu selections
 * destroy the logo before switching screens. Help loads the tutorial scene, LeaderBoard sends a
 * Show_Score request, and Back leaves for the IGL menu or requests quitting.
 */
using UnityEngine;

public class HomeScreenHandler : GUIItemsManager {

	//=========>>>>DATAMEMBERS

	public GameObject _Logo;
	public Vector3 pos;
	
	
	private GameObject go;
	private GameManager _GameManager;

	public GUIText TotalCoinsText;
	public GUIItemButton _LeaderBoard;
	public GUIItemButton _HelpButton;

	private MenuItemEntryAnim _menuitemEntry;

	//=========>>>>FUNCTIONS
	/*      MonoBehavbiour ===========>>>>*/
	#region MonoBehavbiour
	// Use this for initialization
	void Awake() {
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Initialize ,"", null);
	}
	
	// Use this for initialization
	void Start () {

	Init();
		// _EndPos.x is where the help button's entry animation ends: 0.066 in Custom builds and
		// 0.22 in every other build.
		_menuitemEntry=_HelpButton.gameObject.GetComponent<MenuItemEntryAnim>();
		if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom) {
			Debug.Log("EndPos");
			_menuitemEntry._EndPos.x=0.066f;
		}
		else{
			_menuitemEntry._EndPos.x=0.22f;
		}
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		// go is null on a fresh instance, so this block runs once. _GameManager is assigned only
		// here, and OnSelectedEvent uses it.
		if (go == null)
		{
			go = Instantiate(_Logo);
			go.transform.position = pos;

			_GameManager = GameManager.instance;
			_GameManager._eapageStatus = ePageStatus.HomePage;

			TotalCoinsText.text = ""+_GameManager._ScoreHandler._CompleteCollectableCoins;
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads , string.Empty, null);

			// The call is delayed through Invoke by its name string, so the method name must
			// match.
			Invoke("LeaderBoardButton" , 0.03f);
		}
	}

	private void LeaderBoardButton()
	{
		// Free and Premium show the leaderboard button and Custom hides it. Any other build type
		// leaves it as it is, and a missing reference is skipped.
		switch (ExternalInterfaceHandler.Instance.BuildType)
		{
		case eEXTERNAL_Build_Type.Free : 
			if (_LeaderBoard != null)
			{
				_LeaderBoard.gameObject.SetActive(true);
			}
			break;
		case eEXTERNAL_Build_Type.Premium : 
			if (_LeaderBoard != null)
			{
				_LeaderBoard.gameObject.SetActive(true);
			}
			break;
		case eEXTERNAL_Build_Type.Custom : 
			if (_LeaderBoard != null)
			{
				_LeaderBoard.gameObject.SetActive(false);
			}
			break;
		}
	}
	
	#endregion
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
			if (item.name == "PlayButton")
			{
				// The logo was instantiated without a parent, so leaving this screen does not
				// remove it and it is destroyed explicitly.
				Destroy(go);
				_GameManager.LoadGamePlay();
			}
			else if (item.name == "UpGradesButton")
			{
				Destroy(go);
				_screenManager.LoadScreen("ShopScreen");

			}
			else if (item.name == "SettingsButton")
			{
				Destroy(go);
				_screenManager.LoadScreen("SettingScreen");
			}
			else if (item.name == "LevelsButton")
			{
				Destroy(go);
				_screenManager.LoadScreen("LevelScreen");
			}
			else if (item.name == "HelpButton")
			{
				// Help changes scenes without destroying go, and the scene load discards it along
				// with the rest of the scene.
				Application.LoadLevel("TutorialScene");
			}
			else if (item.name == "LeaderBoardButton")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score ,string.Empty, null);
			}

		}

	}
	public override void OnBackButton() {
		// In IGL mode Back returns to the IGL menu scene. Otherwise it asks the external interface
		// to quit the application.
		if (GameManager._IsIGLRunning) {
			Application.LoadLevel("IGLMenuScene");
		} else {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
		}
	}
	#endregion
	#region Events
	/// <summary>
	/// Call back  function after the Screen Animation
	/// </summary>
	public override void OnEntryAnimationCompleted() 
	{
	}
	
	#endregion
}
