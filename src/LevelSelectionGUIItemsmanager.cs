/*
 * Runs the level intro popup. Start shows the one-based number of the level to load, marks the
 * page as LevelIntroPage and disables input on the level sub-screen manager and the main screen
 * manager, so only this popup responds. Play closes both screen managers, re-enables main input,
 * readies the game, loads GamePlayScreen, and resets level time and the next vehicle position.
 * Upgrades and Settings open those screens on the main manager. Back returns to the level page and
 * destroys every vehicle held in the obstacle manager's two lists.
 */
using UnityEngine;

public class LevelSelectionGUIItemsmanager : GUIItemsManager  
{
    //=========>>>>DATAMEMBERS

    public GUIText _LevelNoText;
    public GUIText _TotalScoreText;
    public GUIText _TotalCoinsText;

    private GameManager _GameManager;
    //=========>>>>FUNCTIONS

    /*      MonoBehavbiour ===========>>>>*/
    // Use this for initialization
    void Start() 
	{
		Init();
		_GameManager = GameManager.instance;
		// _iLevelToLoad is zero-based, so index 0 is shown as 1.
		_LevelNoText.text = "" + (_GameManager._ObstacleManager._iLevelToLoad + 1);

		
		_GameManager = GameManager.instance;
		_GameManager._eapageStatus = ePageStatus.LevelIntroPage;

		// Input must be turned on again on every way out (Back and Play do this).
		LevelScreenHandler.Instance.mLevelSubScreenManager.DisableInput();
		GameManager.instance._MainScreenManger.DisableInput();
	}
	/*      Events ===========>>>>*/
	#region Events
	
	/// <summary>
	/// What to do Once you selectoina made
	/// </summary>
	/// <param name="item"></param>
	public override void OnSelectedEvent(GUIItem item)
	{
		// Selections made during entry or exit animations are ignored, and no click sound plays on
		// this screen.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name == "PlayButton")
			{
				LevelScreenHandler.Instance.mLevelSubScreenManager.closeScreenManager();
				_screenManager.closeScreenManager();
				GameManager.instance._MainScreenManger.EnableInput ();
				GameManager.instance._eGamestates = eGameStates.eGameReady;
				GameManager.instance._eButtonStatus = eButtonStatus.Enabled;
				GameManager.instance._MainScreenManger.LoadScreen("GamePlayScreen");
				GameManager.instance._LevelEdit.ResetLevelTime();
				GameManager.instance._ObstacleManager.mfNextVehicleZ = 70;
			}
			// These are separate if statements rather than else-if, but only one name can match a
			// given item.
			if (item.name == "UpGradesButton")
			{
				_screenManager.closeScreenManager();
				GameManager.instance._MainScreenManger.EnableInput ();
				GameManager.instance._MainScreenManger.LoadScreen("ShopScreen");
				GameManager.instance._eButtonStatus = eButtonStatus.Enabled;
			}
			if (item.name == "SettingsButton")
			{
				_screenManager.closeScreenManager();
				GameManager.instance._MainScreenManger.EnableInput ();
				GameManager.instance._MainScreenManger.LoadScreen("SettingScreen");
				GameManager.instance._eButtonStatus = eButtonStatus.Enabled;
			}
			if (item.name == "BackButton")
			{
				_GameManager._eapageStatus = ePageStatus.LevelPage;
				_GameManager._eButtonStatus = eButtonStatus.Enabled;
				_screenManager.closeScreenManager();
				LevelScreenHandler.Instance.mLevelSubScreenManager.EnableInput ();
				GameManager.instance._MainScreenManger.EnableInput ();
				_screenManager.LoadScreen("LevelScreen");
				// Destroy only marks objects for removal at frame end and leaves the list
				// unchanged, so the loop can iterate it. Clear then drops the references to the
				// destroyed objects.
				foreach (Transform Item in _GameManager._ObstacleManager.ClonedVehicles)
				{
					Destroy(Item.gameObject);
				}
				_GameManager._ObstacleManager.ClonedVehicles.Clear();
				foreach (Transform Item in _GameManager._ObstacleManager.Vehicles)
				{
					Destroy(Item.gameObject);
				}
				_GameManager._ObstacleManager.Vehicles.Clear();
			}
		}
	}
	#endregion
	
}
