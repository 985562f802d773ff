/*
 * Runs the level-selection page view. A tap reads the level number from the item name, stores it
 * as a zero-based index in ObstacleManager and loads that level. It then opens the level-intro
 * sub-screen, sets the game state to start, and disables buttons so that later taps are ignored.
 */
using UnityEngine;

public class ScrollableLevel : CPageView
{
	public GameObject LevelIntroSubScreen;
	public ScreenManager mLevelIntroSubScreenManager;
	ObstacleManager _ObstacleManager;
	// Use this for initialization
	void Start ()
	{
		Init ();
		_ObstacleManager = ObstacleManager.mInstance;

	}

	public override void OnSelectedEvent (GUIItem item)
	{
		Debug.Log ("Clicked On :" + item.name);
		// The buttons stay disabled after the first selection, so double taps cannot start two
		// levels.
		if (GameManager.instance._eButtonStatus == eButtonStatus.Disabled) {
			return;
		}

		if (item.name != null) {
			string lvlnomb = item.name;
			
			// The first five characters are dropped, so a name ending in "12" after them gives
			// index 11. int.Parse throws if the rest is not a number.
			string lvlnoFile = lvlnomb.Substring (5, lvlnomb.Length - 5);
			int nLvlNo = int.Parse (lvlnoFile) - 1;
			_ObstacleManager._iLevelToLoad = nLvlNo;
			_ObstacleManager.LoadSelectedLevel ();
			LeadToNextScreen ();
			GameManager.instance._eGamestates = eGameStates.eGameStart;
			GameManager.instance._eButtonStatus = eButtonStatus.Disabled;
		} else {
			Debug.Log ("item.name = null");
		}
	}
	void LeadToNextScreen ()
	{
		mLevelIntroSubScreenManager = Instantiate (LevelIntroSubScreen).GetComponent<ScreenManager> ();
		mLevelIntroSubScreenManager.LoadScreen ("LevelsSelectionScreen");
	}
	void GetLevelNo ()
	{
	}
}
