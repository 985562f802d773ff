/*
 * Stores the chosen currency by casting the toggle's int to CurrencyType. Next opens the login
 * with true, and Back returns to the main menu.
 */
using UnityEngine;

using UnityEngine.UI;
using valteNia;

public class CurrencySelectorScript : MonoBehaviour 
{
	public void SelectCurrencyToggle(int currencyType)
	{
		UIStateManager.Manager.currencyType = (CurrencyType)currencyType;
	}

	public void SelectBack()
	{
		UIStateManager.Manager.SwapToMainMenu();
	}

	public void SelectNext()
	{
		UIStateManager.Manager.SwapToLogin(true);
	}
}
