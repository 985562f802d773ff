/*
 * The base of every screen. Init plays the short entry, after which the screen is Settled; setting
 * State to Exiting plays the exit, then calls OnExitAnimationCompleted, onExitCompleteCallBack and
 * tells its ScreenManager. Both run on unscaled time, as the pause screen opens while time is
 * stopped. Its GUIItems report taps through OnSelectedEvent, and Escape calls OnBackButton while the
 * screen is settled and takes input. A subclass with its own Update handles Escape itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIItemsManager : MonoBehaviour
{
	public const float ANIMATION_TIME = 0.25f;

	public eGUI_ITEMS_MANAGER_STATE meState;

	/// <summary>
	/// The manager that showed this screen; null for a screen placed in the scene, which always
	/// takes input.
	/// </summary>
	public ScreenManager _screenManager;

	public System.Action onExitCompleteCallBack;

	private List<GUIItem> mTabButtons;

	public eGUI_ITEMS_MANAGER_STATE State
	{
		get
		{
			return meState;
		}
		set
		{
			if (value == eGUI_ITEMS_MANAGER_STATE.Exiting && meState == eGUI_ITEMS_MANAGER_STATE.Exiting) {
				return;
			}
			meState = value;
			if (value == eGUI_ITEMS_MANAGER_STATE.Exiting) {
				StartCoroutine (PlayAnimation (value));
			}
		}
	}

	public bool TakesInput
	{
		get
		{
			return _screenManager == null || _screenManager.InputEnabled;
		}
	}

	public void Init ()
	{
		mTabButtons = new List<GUIItem> ();
		if (meState == eGUI_ITEMS_MANAGER_STATE.Exiting) {
			return;
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartCoroutine (PlayAnimation (meState));
	}

	IEnumerator PlayAnimation (eGUI_ITEMS_MANAGER_STATE peState)
	{
		for (float fTime = 0; fTime < ANIMATION_TIME; fTime += Time.unscaledDeltaTime) {
			yield return null;
			// An exit asked for during the entry ends the entry.
			if (meState != peState) {
				yield break;
			}
		}
		if (peState == eGUI_ITEMS_MANAGER_STATE.Entering) {
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted ();
		} else {
			OnExitAnimationCompleted ();
			if (onExitCompleteCallBack != null) {
				onExitCompleteCallBack ();
			}
			if (_screenManager != null) {
				_screenManager.OnScreenExited (this);
			}
		}
	}

	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled && TakesInput) {
			OnBackButton ();
		}
	}

	/// <summary>
	/// Marks the item named pName as the next tab; tabs are counted in the order they are set.
	/// </summary>
	public void setAsTabButton (string pName)
	{
		foreach (GUIItem item in GetComponentsInChildren<GUIItem> ()) {
			if (item.name == pName) {
				mTabButtons.Add (item);
				return;
			}
		}
	}

	public void setTabButtonActive (int pIndex, bool pbActive)
	{
		mTabButtons [pIndex]._IsActiveTab = pbActive;
	}

	public virtual void OnSelectedEvent (GUIItem item)
	{
	}

	public virtual void OnBackButton ()
	{
	}

	public virtual void OnEntryAnimationCompleted ()
	{
	}

	public virtual void OnExitAnimationCompleted ()
	{
	}
}
