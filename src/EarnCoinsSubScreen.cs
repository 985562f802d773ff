/*
 * Runs the earn-coins tab of the shop, which has three ways to gain coins. The video button
 * requests a video ad with id "1", and VideoCallback grants 10 coins when it reports "true" for
 * that id. The Facebook and Twitter buttons each send their request, then grant 50 coins
 * immediately the first time only. A PlayerPrefs flag saved after the grant records that first
 * time. Each grant is followed by CoinUpdate, which refreshes the shop screen's shared total
 * label.
 */
using UnityEngine;
public class EarnCoinsSubScreen : GUIItemsManager
{
	[SerializeField]
	GameObject mshopScreen;
	GUIText mTotalCoinsText;
	void Start ()
	{
		Init ();
		// Needs an active object named ShopScreen carrying ShopScreenHandler, or the next line
		// fails.
		mshopScreen = GameObject.Find ("ShopScreen");
		mTotalCoinsText = mshopScreen.GetComponent<ShopScreenHandler> ().TotalCoinsText;
	}
	void CoinUpdate ()
	{
		mTotalCoinsText.text = GameManager.instance._ScoreHandler._CompleteCollectableCoins + string.Empty;
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		Debug.Log (item.name);
		// Unlike the other tab, this switch does not check meState, so taps are handled in any
		// state.
		switch (item.name) {
		case "WatchVideoButton":
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, "1", VideoCallback);
			break;
		case "ShareFaceBookButton":
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.LikeOnFacebook, string.Empty, null);
			// GetString returns an empty string for a missing key, so the first tap grants the
			// coins. Once "true" is stored, later taps only send the request.
			if (PlayerPrefs.GetString ("LikeOnFB") != "true") {
				GameManager.instance._ScoreHandler.IsAmountAdd (50);
				CoinUpdate ();
				PlayerPrefs.SetString ("LikeOnFB", "true");
			}
			break;
		case "ShareTwitterButton":
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.ShareOnTwitter, string.Empty, null);
			if (PlayerPrefs.GetString ("TweetOnTwitter") != "true") {
				GameManager.instance._ScoreHandler.IsAmountAdd (50);
				CoinUpdate ();
				PlayerPrefs.SetString ("TweetOnTwitter", "true");
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Coins are granted only when the status is "true" and the id is "1". Other ids and other
	/// statuses are only logged.
	/// </summary>
	void VideoCallback (eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		
		Debug.Log ("InAppPurchase().....Data Received..." + receivedStatus);
		switch (reqType) {
		case eEXTERNAL_REQ_TYPE.Show_Video_Ads:
			if (receivedStatus == "true") {
				switch (requestedId) {
				case "1":
					Debug.Log ("VideoCallback");
					GameManager.instance._ScoreHandler.IsAmountAdd (10);
					CoinUpdate ();
					break;
				default:
					Debug.Log (requestedId + "ID is wrong");
					break;
				}
			} else {
				Debug.Log ("Video was not watched fully");
			}

			break;
		default:
			
			Debug.Log (reqType + " Wrong request type");
			break;
		}
	}
}
