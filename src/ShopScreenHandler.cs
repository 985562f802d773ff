/*
 * Runs the shop screen, which has three tabs. Start creates a sub-screen manager and registers the
 * power-up, coins and earn tabs as tab buttons. It opens the power-ups tab and writes the coin
 * total into TotalCoinsText, which is public so that the sub-screens and UpdateCoinDisplay can
 * refresh it. Each tab highlights its index and loads its sub-screen into the shared manager, and
 * that manager is closed when the shop's exit animation ends.
 */
using UnityEngine;

public class ShopScreenHandler : GUIItemsManager
{
	public GameObject _ShopSubScreenManager;
	public GUIText TotalCoinsText;
	ScreenManager mShopSubScreenManager;

	void Start ()
	{
		Init ();
		mShopSubScreenManager = Instantiate (_ShopSubScreenManager).GetComponent<ScreenManager> ();
		// The order of registration gives the indices 0, 1 and 2 that ActivateTab and the Set
		// methods rely on.
		setAsTabButton ("PowerUpTab");
		setAsTabButton ("CoinsTab");
		setAsTabButton ("EarnTab");
		// The power-ups tab is the default each time the shop opens.
		SetPowerUpsScreen ();
		TotalCoinsText.text = GameManager.instance._ScoreHandler._CompleteCollectableCoins + string.Empty;
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
	}


	public override void OnSelectedEvent (GUIItem item)
	{
		AudioHandler.AudioInstance.PlayButtonClickSoundSound ();
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			if (item.name == "BackButton") {
				_screenManager.LoadScreen ("HomeScreen");
			} else if (item.name == "PowerUpTab") {
				SetPowerUpsScreen ();
			} else if (item.name == "CoinsTab") {
				SetCoinsScreen ();
			} else if (item.name == "EarnTab") {
				SetEarnScreen ();
			}
		}
	}


	void SetPowerUpsScreen ()
	{
		ActivateTab (0);
		mShopSubScreenManager.LoadScreen ("PowerUpsSubScreen");
	}
	void SetCoinsScreen ()
	{
		ActivateTab (1);
		mShopSubScreenManager.LoadScreen ("CoinsSubScreen");
	}
	void SetEarnScreen ()
	{
		ActivateTab (2);
		mShopSubScreenManager.LoadScreen ("EarnCoinsSubScreen");
	}
	void ActivateTab (int TabIndex)
	{
		// Only the chosen index is made active. For example, 1 turns tab 1 on and tabs 0 and 2
		// off.
		for (int i = 0; i < 3; i++) {
			if (TabIndex == i) {
				setTabButtonActive (i, true);
			} else {
				setTabButtonActive (i, false);
			}
		}
	}

	/// <summary>
	/// Public so that other scripts can refresh the header after changing the coin total.
	/// </summary>
	public void UpdateCoinDisplay ()
	{
		Debug.Log ("Call came in Updatecoin Display" + GameManager.instance._ScoreHandler._CompleteCollectableCoins);
		TotalCoinsText.text = GameManager.instance._ScoreHandler._CompleteCollectableCoins + string.Empty;
	}

	public override void OnExitAnimationCompleted ()
	{
		mShopSubScreenManager.closeScreenManager ();
	}
	public override void OnBackButton ()
	{
		_screenManager.LoadScreen ("HomeScreen");
	}
}
