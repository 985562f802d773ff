/*
 * Keeps the run distance and the saved coin balance. Coins persist in PlayerPrefs under
 * "TotalGameCoins". Purchases and rewards change the in-memory balance and write it back at once,
 * and during gameplay Update turns the player's z into a display distance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoresHandler : MonoBehaviour {

	private GameManager _GameManager;
	private PlayerController _PlayerController;

	public float _fDisplayDistance;

	public int _TotalCoinsCount;
	public int _CompleteCollectableCoins;

	public int[] _powerUpTimerValues;



	void Start ()
	{
		_GameManager = GameManager.instance;
		_PlayerController = PlayerController.PlayerInstace;

		_fDisplayDistance = 0;
		_CompleteCollectableCoins = PlayerPrefs.GetInt ("TotalGameCoins");
	}

	public void UpdateTotalCoins()
	{
		// Adds the run's coins to the stored total, saves the sum, then zeroes the run count so a
		// second call adds nothing. Example: 30 run coins plus 100 stored gives 130.
		_CompleteCollectableCoins = GameManager.instance._ScoreHandler._TotalCoinsCount + PlayerPrefs.GetInt ("TotalGameCoins");
		PlayerPrefs.SetInt ("TotalGameCoins",_CompleteCollectableCoins);
		GameManager.instance._ScoreHandler._TotalCoinsCount = 0;
	}


	void Update () 
	{
		if (_GameManager._eGamestates == eGameStates.eGameplay)
		{
			// Truncates z to an int, then adds 70. Example: z of 12.8 displays 82.
			_fDisplayDistance = (int)_PlayerController.mPlayerTransform.position.z + 70;
		}
	}

	/// <summary>
	/// Deducts and saves only when the balance covers the amount, so an equal amount leaves 0.
	/// Otherwise the balance is unchanged and the call returns false.
	/// </summary>
	public bool IsPurchase(int _purchaseAmount)
	{
		if (_purchaseAmount <= _CompleteCollectableCoins) 
		{
			_CompleteCollectableCoins = _CompleteCollectableCoins - _purchaseAmount;
			PlayerPrefs.SetInt ("TotalGameCoins", _CompleteCollectableCoins);
			return true;
		}
		return false;
	}

	public void IsAmountAdd(int _addAmount)
	{
		Debug.Log (_addAmount +"yeah added" +_CompleteCollectableCoins);
		_CompleteCollectableCoins = _CompleteCollectableCoins + _addAmount;
		PlayerPrefs.SetInt ("TotalGameCoins", _CompleteCollectableCoins);
	}

}
