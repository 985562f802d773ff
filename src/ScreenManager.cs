/*
 * Shows one screen at a time out of _Screens (prefabs named as the screens). LoadScreen lets the
 * shown screen play its exit, destroys it, then makes the named one (named exactly so) and hands it
 * this manager. DisableInput keeps taps and Back from its screen, as a popup over it does.
 * closeScreenManager closes the shown screen and removes the manager; a closed one loads nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenManager : MonoBehaviour
{
	public List<GameObject> _Screens;

	private GUIItemsManager mCurrentScreen;
	private GameObject mNextScreen;
	private bool mbInputEnabled = true;
	private bool mbClosed;

	public bool InputEnabled
	{
		get
		{
			return mbInputEnabled;
		}
	}

	public void LoadScreen (string pName)
	{
		if (mbClosed) {
			return;
		}
		mNextScreen = _Screens.Find (screen => screen != null && screen.name == pName);
		if (mNextScreen == null) {
			Debug.LogError ("ScreenManager: no screen named " + pName);
			return;
		}
		if (mCurrentScreen == null) {
			ShowNextScreen ();
		} else {
			mCurrentScreen.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
	}

	public void EnableInput ()
	{
		mbInputEnabled = true;
	}

	public void DisableInput ()
	{
		mbInputEnabled = false;
	}

	public void closeScreenManager ()
	{
		if (mbClosed) {
			return;
		}
		mbClosed = true;
		mNextScreen = null;
		if (mCurrentScreen == null) {
			Destroy (gameObject);
		} else {
			mCurrentScreen.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
	}

	/// <summary>
	/// Called by a screen when its exit is over. A screen that exits on its own (a popup) removes
	/// itself, so it is only forgotten here.
	/// </summary>
	public void OnScreenExited (GUIItemsManager pScreen)
	{
		if (pScreen != mCurrentScreen) {
			return;
		}
		mCurrentScreen = null;
		if (mbClosed) {
			Destroy (pScreen.gameObject);
			Destroy (gameObject);
		} else if (mNextScreen != null) {
			Destroy (pScreen.gameObject);
			ShowNextScreen ();
		}
	}

	void ShowNextScreen ()
	{
		GameObject go = Instantiate (mNextScreen);
		go.name = mNextScreen.name;
		mNextScreen = null;
		mCurrentScreen = go.GetComponent<GUIItemsManager> ();
		mCurrentScreen._screenManager = this;
	}
}
