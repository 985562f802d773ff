/*
 * Controls the level screen. Awake publishes the instance through a static property. Start creates
 * a sub-screen manager from a prefab, loads "ScrollableObjects" into it, and marks GameManager's
 * page status as LevelPage. The three buttons load the home, settings or shop screens, and the
 * sub-screen manager is closed once this screen's exit animation finishes.
 */
using UnityEngine;

public class LevelScreenHandler : GUIItemsManager
{
	public GameObject _LevelSubScreenManager;
	public ScreenManager mLevelSubScreenManager;
	GameManager _GameManager;
	/// <summary>
	/// Overwritten by each instance's Awake, so it refers to the most recently awakened handler.
	/// </summary>
	static LevelScreenHandler mInstance	= null;

	public static LevelScreenHandler Instance
	{
		get
		{ 
			return mInstance;
		}
	}

	void Awake ()
	{
		// Awake runs before any Start, so other scripts can read Instance during their own Start.
		mInstance = this;
	}

	void Start ()
	{

		Init ();
		// This manager is owned by this screen and is closed in OnExitAnimationCompleted.
		mLevelSubScreenManager = Instantiate (_LevelSubScreenManager).GetComponent<ScreenManager> ();
		mLevelSubScreenManager.LoadScreen ("ScrollableObjects");

		_GameManager = GameManager.instance;
		_GameManager._eapageStatus = ePageStatus.LevelPage;	
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		// The click sound plays even when the tap is then ignored because the screen is not
		// settled.
		AudioHandler.AudioInstance.PlayButtonClickSoundSound ();
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			switch (item.name) {

			case "BackButton":
				{
					_screenManager.LoadScreen ("HomeScreen");
					break;
				}
			case "Settings_Button":
					{
						_screenManager.LoadScreen ("SettingScreen");
						break;
					}
			case "UpGrades_Button":
					{
						_screenManager.LoadScreen ("ShopScreen");
						break;
					}

			default:
					{
						break;
					}
			}
		}
	}

	public override void OnExitAnimationCompleted ()
	{
		mLevelSubScreenManager.closeScreenManager ();
	}

	void OnHome ()
	{
		Debug.Log ("OnHome Executed");
	}
}
