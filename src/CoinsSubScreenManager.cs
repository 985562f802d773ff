/*
 * Runs the coin-purchase tab of the shop. Start borrows the shop screen's total-coins label and
 * blanks the ads text if the "radioads" preference is 1. While the screen is settled, each of four
 * coin buttons sends a consumable in-app request with an id from "1" to "4", and InAppPurchase is
 * the callback. On a "true" status that callback maps the id to a coin amount, adds it through the
 * score handler, and calls CoinUpdate. CoinUpdate refreshes the shared label, stores "radioads" as
 * 1 and asks for the banner ads to be hidden.
 */
using UnityEngine;
public class CoinsSubScreenManager : CScrollView
{
	/// <summary>
	/// These four meshes are all set to "  Buy" in Start when GameManager's _IsIGL is true, and are
	/// left as they are otherwise.
	/// </summary>
	public TextMesh _TextMesh1;
	public TextMesh _TextMesh2;
	public TextMesh _TextMesh3;
	public TextMesh _TextMesh4;

	/// <summary>
	/// Although serialized, this is always replaced in Start by the result of GameObject.Find, so
	/// any value set in the inspector is discarded.
	/// </summary>
	[SerializeField]
	GameObject mshopScreen;
	/// <summary>
	/// This label belongs to ShopScreenHandler, so text written here appears in the shop's own
	/// header.
	/// </summary>
	GUIText mTotalCoinsText;

	public GameObject adsRemoveText;

	
	void Start ()
	{
		InitScroll ();
		// GameObject.Find returns null if no active object is named ShopScreen, so this screen
		// needs the shop screen, with its ShopScreenHandler, loaded first.
		mshopScreen = GameObject.Find ("ShopScreen");
		mTotalCoinsText = mshopScreen.GetComponent<ShopScreenHandler> ().TotalCoinsText;
		// GetInt returns 0 for a missing key, so the text is only blanked after CoinUpdate has
		// stored 1 in an earlier purchase.
		if (PlayerPrefs.GetInt ("radioads") == 1 && adsRemoveText != null) {
			adsRemoveText.GetComponent<GUIText> ().text = string.Empty;
		}
		if (GameManager.instance._IsIGL) {
			_TextMesh1.text = "  Buy";
			_TextMesh2.text = "  Buy";
			_TextMesh3.text = "  Buy";
			_TextMesh4.text = "  Buy";
		}

	}
	public override void OnSelectedEvent (GUIItem item)
	{

		// Taps that arrive during entry or exit animations are ignored.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			switch (item.name) {
			case "5000coins_button_normal":
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InAppConsumable, "1", InAppPurchase);
				Debug.Log ("addedd 5000");
				break;
			case "10000coins_button_normal":
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InAppConsumable, "2", InAppPurchase);
				Debug.Log ("addedd 10000");
				break;
			case "25000coins_button_normal":
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InAppConsumable, "3", InAppPurchase);
				Debug.Log ("addedd 25000");
				break;
			case "50000coins_button_normal":
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InAppConsumable, "4", InAppPurchase); 
				Debug.Log ("addedd 50000");
				break;
			default:
				Debug.Log ("Clicked On " + item.name);
				break;
			}
		}
	}
	    /// <summary>
	    /// Runs only after a successful consumable purchase, so one purchase both updates the coin
	    /// total and switches off the banner ads.
	    /// </summary>
	    void CoinUpdate()
	{
		// Concatenating with string.Empty turns the coin count into text.
		mTotalCoinsText.text = GameManager.instance._ScoreHandler._CompleteCollectableCoins + string.Empty;
		PlayerPrefs.SetInt( "radioads",1);
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		if (adsRemoveText != null) {
			adsRemoveText.GetComponent<GUIText> ().text = string.Empty;
		}
	}
	/// <summary>
	/// The status must be exactly "true" for anything to happen. For example, InAppConsumable with
	/// id "3" and status "true" adds 4000 coins and then calls CoinUpdate.
	/// </summary>
	void InAppPurchase (eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		
		Debug.Log ("InAppPurchase().....Data Received..." + receivedStatus);
		switch (reqType) {
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
			if (receivedStatus == "true") {
				switch (requestedId) {
				case "1":
					Debug.Log ("InAppConsumable: Request 1 completed");
					GameManager.instance._ScoreHandler.IsAmountAdd (500);
					CoinUpdate();
					break;
				case "2":
					Debug.Log ("InAppConsumable: Request 2 completed");
					GameManager.instance._ScoreHandler.IsAmountAdd (1500);
					CoinUpdate();
					break;
				case "3":
					Debug.Log ("InAppConsumable: Request 3 completed");
					GameManager.instance._ScoreHandler.IsAmountAdd (4000);
					CoinUpdate();
					break;
				case "4":
					Debug.Log ("InAppConsumable: Request 4 completed");
					GameManager.instance._ScoreHandler.IsAmountAdd (10000);
					CoinUpdate();
					break;
				default:
					break;
				}
			} else {
			}
			break;
		// In this branch ids are only logged, and no coins are granted.
		case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
			if (receivedStatus == "true") {
				switch (requestedId) {
				case "1":
					Debug.Log ("InAppNonConsumable: Request 1 completed");
					break;
				case "2":
					Debug.Log ("InAppNonConsumable: Request 2 completed");
					break;
				case "3":
					break;
				case "4":
					break;
				default:
					break;
				}
			} else {
			}
			break;
		// Any other request type is logged and ignored.
		default:
			
			Debug.Log ("InAppPurchase()....Invalid received Data");
			break;
		}
	}

	
}
