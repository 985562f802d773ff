/*
 * Runs the main menu panel. It labels the tournaments button according to IglEnabled and keeps the
 * sound button sprites matching the saved sound setting. Button presses lead to practice,
 * tournaments or more games, and the back key quits the app.
 */
using UnityEngine;

using UnityEngine.UI;

public class MainMenu : PanelUiManager 
{
	public Sprite[] soundSprites;
	public Image[] soundButtonImage;

	public Button CashTournamentsButton;

	void Start()
	{
		GameManager._IsIGLRunning = true;

		UpdateSoundButtons();

		//SetDescription
		if(UIStateManager.Manager.IglEnabled)
		{
			CashTournamentsButton.GetComponentInChildren<Text>().text = "Cash Tournaments";
		}
		else
		{
			CashTournamentsButton.GetComponentInChildren<Text>().text = "Tournaments";
		}
	}

	/// <summary>
	/// Practice resets the IGL flags, loads the Runner level directly and destroys the GameObject
	/// that holds UIStateManager.Manager.
	/// </summary>
	public void SelectPractice()
	{
		GameManager._IsIGLRunning = false;
		GameManager._IsIGLFirstTime = true;
		Application.LoadLevel("Runner");

		GameObject.Destroy(UIStateManager.Manager.gameObject);
	}

	public void SelectCashTournament()
	{

		GameManager._IsIGLRunning = true;
		MenuSoundManager.Instance.PlayMenuClick();
		UIStateManager.Manager.SwapToLogin(false);
	}

	public void SelectMoreGames()
	{
		MenuSoundManager.Instance.PlayMenuClick();
		UIStateManager.Manager.OpenMoreGames();
	}

	void UpdateSoundButtons () {
		// A saved value of 1 picks the first sprite, and any other value picks the second.
		Sprite buttonSprite = MenuPrefsSaveManager.soundEnabled == 1 ? soundSprites [0] : soundSprites [1];
		foreach (Image soundButton in soundButtonImage)
		{
			soundButton.sprite = buttonSprite;
		}
	}

	public void ChangeSoundState () {
		MenuSoundManager.Instance.ChangeSoundState ();
		UpdateSoundButtons ();
	}

	public override void OnBackButtonEvent ()
	{
		base.OnBackButtonEvent ();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
	}
}
