/*
 * Runs the settings screen. Start requests top banner ads. While the screen is settled, the sound
 * and music buttons store 0 for their On button and 1 for their Off button in PlayerPrefs. The
 * music buttons also start or mute the background music at once. Both the back button and the
 * device back action return to HomeScreen.
 */
using UnityEngine;
public class SettingScreenHandler : GUIItemsManager {

	GameManager mGameManager;
	void Start ()
	{
		Init ();
		mGameManager = GameManager.instance;
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		AudioHandler.AudioInstance.PlayButtonClickSoundSound ();
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			if (item.name == "BackButton") {
				_screenManager.LoadScreen ("HomeScreen");
			}
			// These are separate ifs, but a name can match at most one of them.
			if (item.name == "SoundOn") {
				PlayerPrefs.SetInt ("SoundStatus", 0);
			}
			if (item.name == "SoundOff") {
				PlayerPrefs.SetInt ("SoundStatus", 1);
			}
			if (item.name == "MusicOn") {
				PlayerPrefs.SetInt ("MusicStatus", 0);
				mGameManager._AudioHandler.PlayBgm ();
			}
			if (item.name == "MusicOff") {
				PlayerPrefs.SetInt ("MusicStatus", 1);
				mGameManager._AudioHandler.MuteBgm ();
			}
		}
	}
	/// <summary>
	/// Unlike the buttons, this does not check meState, so it works in any state.
	/// </summary>
	public override void OnBackButton ()
	{
		_screenManager.LoadScreen ("HomeScreen");
	}
}
