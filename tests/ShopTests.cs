// The shop and its rules: upgrade prices and saved levels, coin packs through the store, earning coins once.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test boots fresh, and ToShop saves the coins before opening the shop.
/// </summary>
public class ShopTests : Play
{
	/// <summary>The store answering paid: allowed only here, in the tests.</summary>
	class PaidStore : ExternalInterfaceHandler
	{
		/// <summary>
		/// Only consumable purchases are answered here; every other request goes to the base
		/// handler.
		/// </summary>
		public override void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId, ExternalRequestCallback callback)
		{
			if (reqType != eEXTERNAL_REQ_TYPE.InAppConsumable)
			{
				base.SendRequest(reqType, requestedId, callback);
				return;
			}
			Requests.Add(reqType + " " + requestedId);
			// The callback is called right away, inside SendRequest, so the coins arrive within
			// the same tap.
			callback(reqType, requestedId, "true");
		}
	}

	/// <summary>Home screen with this many coins saved, then the shop.</summary>
	static string ToShop(int coins)
	{
		Do("wait 150");
		// Coins are saved after loading and before the home screen, so the home and the shop read
		// them.
		PlayerPrefs.SetInt("TotalGameCoins", coins);
		return Do("tap Practice", "tap UpGradesButton");
	}

	[Fact]
	public void TabsSwitchSubScreensAndBackGoesHome()
	{
		string shown = ToShop(0);
		Assert.Contains("screen ShopScreen: BackButton, PowerUpTab*, CoinsTab, EarnTab", shown);
		Assert.Contains("screen PowerUpsSubScreen: Bike_normal", shown);
		Assert.Contains("requests: Show_Banner_Top_Ads", shown);
		shown = Do("tap CoinsTab");
		Assert.Contains("screen ShopScreen: BackButton, PowerUpTab, CoinsTab*, EarnTab", shown);
		Assert.Contains("screen CoinsSubScreen: 5000coins_button_normal", shown);
		Assert.DoesNotContain("PowerUpsSubScreen", shown);
		shown = Do("tap EarnTab");
		Assert.Contains("EarnTab*", shown);
		Assert.Contains("screen EarnCoinsSubScreen: WatchVideoButton, ShareFaceBookButton, ShareTwitterButton", shown);
		shown = Do("tap BackButton");
		Assert.Contains("screen HomeScreen", shown);
		Assert.DoesNotContain("SubScreen", shown);
	}

	[Fact]
	public void UpgradesCostHundredToThousandThenMaxAndAreKept()
	{
		ToShop(2650);
		// From 2650, taps cost 100, 250, 500, 750 and 1000, leaving 2550, 2300, 1800, 1050 and 50.
		// The sixth tap at max changes nothing, and the level label stops at 5.
		string[] next = { "250", "500", "750", "1000", "max", "max" };
		int[] left = { 2550, 2300, 1800, 1050, 50, 50 };
		for (int i = 0; i < 6; i++)
		{
			string shown = Do("tap Bike_normal");
			Assert.Contains("TotalCoins=\"" + left[i] + "\"", shown);
			Assert.Contains("BikePrice=\"" + next[i] + "\"", shown);
			Assert.Contains("BikeLevel" + (i < 5 ? i + 1 : 5) + "=Upgrade", shown);
		}
		// The bike's level is saved under 1PowerUpPurchased.
		Assert.Equal(5, PlayerPrefs.GetInt("1PowerUpPurchased"));
		Assert.Equal(50, PlayerPrefs.GetInt("TotalGameCoins"));

		// Too few coins: nothing bought.
		string last = Do("tap Magnet_button_normal");
		Assert.Contains("TotalCoins=\"50\"", last);
		Assert.Contains("MagnetPrice=\"100\", RadioPrice", last);
		Assert.Equal(0, PlayerPrefs.GetInt("5PowerUpPurchased"));

		// Kept: a new start shows the level bought.
		Start.Boot(PrefsPath);
		last = Do("wait 150", "tap Practice", "tap UpGradesButton");
		Assert.Contains("BikePrice=\"max\", AutoPrice=\"100\"", last);
		Assert.Contains("BikeLevel5=Upgrade5, AutoLevel0=Upgrade0", last);
	}

	[Fact]
	public void CoinPackGivesCoinsOnlyWhenTheStoreAnswersPaid()
	{
		ToShop(0);
		// With the default handler the request goes out, but the coins stay at 0 and the
		// ad-removal text remains.
		string shown = Do("tap CoinsTab", "tap 10000coins_button_normal");
		Assert.Contains("requests: InAppConsumable 2", shown);
		Assert.Contains("TotalCoins=\"0\"", shown);
		Assert.Contains("AdsRemoveText=", shown);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalGameCoins"));

		// The shop sends requests through ExternalInterfaceHandler.Instance, so replacing it here
		// makes the next purchase answer paid.
		ExternalInterfaceHandler.Instance = new PaidStore();
		shown = Do("tap 10000coins_button_normal");
		// A paid pack adds 1500 coins, hides the banner, drops the ad text and saves radioads as
		// 1.
		Assert.Contains("requests: InAppConsumable 2, Hide_Banner_Ads", shown);
		Assert.Contains("TotalCoins=\"1500\"", shown);
		Assert.DoesNotContain("AdsRemoveText=", shown);
		Assert.Equal(1500, PlayerPrefs.GetInt("TotalGameCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("radioads"));
	}

	[Fact]
	public void VideoEarnsTenEachTimeFacebookAndTweetFiftyOnce()
	{
		ToShop(0);
		Do("tap EarnTab");
		// The video adds 10 on every tap. Facebook and Twitter each add 50 only the first time:
		// 20, 70, 70, 120, 120.
		Assert.Contains("TotalCoins=\"10\"", Do("tap WatchVideoButton"));
		Assert.Contains("TotalCoins=\"20\"", Do("tap WatchVideoButton"));
		Assert.Contains("TotalCoins=\"70\"", Do("tap ShareFaceBookButton"));
		string shown = Do("tap ShareFaceBookButton");
		Assert.Contains("requests: LikeOnFacebook", shown);
		Assert.Contains("TotalCoins=\"70\"", shown);
		Assert.Contains("TotalCoins=\"120\"", Do("tap ShareTwitterButton"));
		Assert.Contains("TotalCoins=\"120\"", Do("tap ShareTwitterButton"));
		Assert.Equal(120, PlayerPrefs.GetInt("TotalGameCoins"));

		// Once only, across starts too.
		Start.Boot(PrefsPath);
		Do("wait 150", "tap Practice", "tap UpGradesButton", "tap EarnTab", "tap ShareFaceBookButton");
		Assert.Contains("TotalCoins=\"120\"", Do("tap ShareTwitterButton"));
	}
}
