/*
 * Runs the help screen: Back plays the menu click and returns to the main menu.
 */
using UnityEngine;

using UnityEngine.UI;
using valteNia;

public class HelpScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void SelectBack()
	{
		MenuSoundManager.Instance.PlayMenuClick();
		UIStateManager.Manager.SwapToMainMenu();
	}
}
