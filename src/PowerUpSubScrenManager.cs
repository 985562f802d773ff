/*
 * Drives the shop's power-up upgrade list. There are six slots, numbered 1 to 6 in _GOcount: bike,
 * auto, car, super hero, magnet and radio. Each slot has a level from 0 to 5, saved in PlayerPrefs
 * under the slot number followed by PowerUpPurchased. Start draws every slot from its saved level,
 * and a tap on a slot's button while the view is settled sets _GOcount and buys the next level.
 * The price in the slot's TextMesh is itself the purchase state: UpgradePowerup reads it to pick
 * the cost and the next level, and ChangeImage then redraws the slot from PlayerPrefs.
 */
using UnityEngine;

public class PowerUpSubScrenManager : CScrollView
{
	/// <summary>
	/// Each of the six image arrays needs six entries, one per level 0 to 5, because ChangeImage
	/// indexes 0 through 5.
	/// </summary>
	public GameObject[] BikePowerUp;
	
	public GameObject[] AutoPowerUp;
	
	public GameObject[] CarPowerUp;
	
	public GameObject[] MagnetPowerUp;
	
	public GameObject[] SuperHeroPowerUp;
	
	public GameObject[] RadioPowerUp;
	
	/// <summary>
	/// Price labels, one per slot, indexed by _GOcount minus 1.
	/// </summary>
	public GameObject[] _text;
	
	/// <summary>
	/// Last level bought on this screen, also written to the single UpgradedTimer key that all
	/// slots share.
	/// </summary>
	private int UpgradeCount;
	
	/// <summary>
	/// ChangeImage, ChangeText and UpgradePowerup all act on the slot this names, so it must be set
	/// before calling them.
	/// </summary>
	private int _GOcount;
	
	private bool mbCanPurchase;
	
	[SerializeField]
	private GameObject mshopScreen;
	
	private GUIText mTotalCoinsText;
	
	void Start ()
	{
		InitScroll();
		// The shop screen is looked up by name, so a GameObject called ShopScreen with a
		// ShopScreenHandler must exist when Start runs.
		mshopScreen=GameObject.Find("ShopScreen");
		
		mTotalCoinsText = mshopScreen.GetComponent<ShopScreenHandler>().TotalCoinsText;
		
		// Redraws slots 1 to 6 in turn by stepping the shared _GOcount.
		_GOcount=1;
		while(_GOcount<=6)
		{
			ChangeImage();
			_GOcount++;
		}
		// Nothing in Start sets UpgradeCount, so it is still 0 here and opening the screen writes
		// 0 to UpgradedTimer.
		if(UpgradeCount==0)
		{
			PlayerPrefs.SetInt("UpgradedTimer",UpgradeCount);
		}
	}
	
	//Uses to update Coins UI when Player buys Package.
	void CoinUpdate()
	{
		mTotalCoinsText.text=GameManager.instance._ScoreHandler._CompleteCollectableCoins+string.Empty;
	}
	
	//Call Back time of buttons in PowerUp Screen.
	public override void OnSelectedEvent (GUIItem item)
	{
		Debug.Log("Clicked On "+item.name);
		// Taps count only while meState is Settled; each button name maps to its slot number.
		if(meState==eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			switch(item.name)
			{
			case "Bike_normal":
			_GOcount=1;
				UpgradePowerup(); 
				break;
			case "Auto_normal":
				_GOcount=2;
				UpgradePowerup();
				break;
			case "Car_button_normal":
				_GOcount=3;
				UpgradePowerup();
				break;
			case "SuperHero_button_normal":
				_GOcount=4;
				UpgradePowerup();
				break;
			case "Magnet_button_normal":
				_GOcount=5;
				UpgradePowerup();
				break;
			case "Radio_button_normal":
				_GOcount=6;
				UpgradePowerup();
				break;
			default:
				break;
			}
		}
		
	}
	//Use to Upgrade PowerUp when player clicked on it
	void UpgradePowerup()
	{
		Debug.Log(_text[_GOcount-1].GetComponent<TextMesh>().text);
		// Example: a car slot showing 250 calls IsPurchase(250). On success the level becomes 2,
		// the label becomes 500, key 3PowerUpPurchased gets 2, and ChangeImage shows
		// CarPowerUp[2]. Prices run 100, 250, 500, 750, 1000, then max.
		switch(_text[_GOcount-1].GetComponent<TextMesh>().text)
		{
		case "100":
			Debug.Log("UpgradePowerup @ 500"+mbCanPurchase);
			mbCanPurchase=GameManager.instance._ScoreHandler.IsPurchase(100);
			// Nothing changes unless IsPurchase approves the cost.
			if(mbCanPurchase)
			{
				CoinUpdate();
				UpgradeCount=1;
				_text[_GOcount-1].GetComponent<TextMesh>().text="250";
				PlayerPrefs.SetInt(_GOcount+"PowerUpPurchased",UpgradeCount);
				PlayerPrefs.SetInt("UpgradedTimer",UpgradeCount);
				ChangeImage();
			}
			break;
		case "250":
			mbCanPurchase=GameManager.instance._ScoreHandler.IsPurchase(250);
			if(mbCanPurchase)
			{
				CoinUpdate();
				UpgradeCount=2;
				_text[_GOcount-1].GetComponent<TextMesh>().text="500";
				PlayerPrefs.SetInt(_GOcount+"PowerUpPurchased",UpgradeCount);
				PlayerPrefs.SetInt("UpgradedTimer",UpgradeCount);
				ChangeImage();
			}
			break;
		case "500":
			mbCanPurchase=GameManager.instance._ScoreHandler.IsPurchase(500);
			if(mbCanPurchase)
			{
				CoinUpdate();
				UpgradeCount=3;
				_text[_GOcount-1].GetComponent<TextMesh>().text="750";
				PlayerPrefs.SetInt(_GOcount+"PowerUpPurchased",UpgradeCount);
				PlayerPrefs.SetInt("UpgradedTimer",UpgradeCount);
				ChangeImage();
			}
			break;
		case "750":
			mbCanPurchase=GameManager.instance._ScoreHandler.IsPurchase(750);
			if(mbCanPurchase)
			{
				CoinUpdate();
				UpgradeCount=4;
				_text[_GOcount-1].GetComponent<TextMesh>().text="1000";
				PlayerPrefs.SetInt(_GOcount+"PowerUpPurchased",UpgradeCount);
				PlayerPrefs.SetInt("UpgradedTimer",UpgradeCount);
				ChangeImage();
			}
			break;
		case "1000":
			mbCanPurchase=GameManager.instance._ScoreHandler.IsPurchase(1000);
			if(mbCanPurchase)
			{
				CoinUpdate();
				UpgradeCount=5;
				_text[_GOcount-1].GetComponent<TextMesh>().text="max";
				PlayerPrefs.SetInt(_GOcount+"PowerUpPurchased",UpgradeCount);
				PlayerPrefs.SetInt("UpgradedTimer",UpgradeCount);
				ChangeImage();
			}
			break;
		// Any other label, such as max, buys nothing and only rewrites UpgradedTimer with
		// UpgradeCount.
		default:
			PlayerPrefs.SetInt("UpgradedTimer",UpgradeCount);
			break;
		}
		
	}
	//Use to change NextPrice text in Text Mesh
	void ChangeText(int UpgradedPowerup,int goCount)
	{
		// Level 0 falls to default and leaves the label as it is; levels 1 to 5 show the next
		// price or max.
		switch(UpgradedPowerup)
		{
		case 1:
			_text[_GOcount-1].GetComponent<TextMesh>().text="250";
			break;
		case 2:
			_text[_GOcount-1].GetComponent<TextMesh>().text="500";
			break;
		case 3:
			_text[_GOcount-1].GetComponent<TextMesh>().text="750";
			break;
		case 4:
			_text[_GOcount-1].GetComponent<TextMesh>().text="1000";
			break;
		case 5:
			_text[_GOcount-1].GetComponent<TextMesh>().text="max";
			break;
		default:
			break;
		}
	}
	//Use to Change Image according to the power Up.
	void ChangeImage()
	{
		if(_GOcount==1)
		{		
			// Only the image whose index equals the saved level stays active; a missing key reads
			// 0, so a fresh slot shows level 0, and a saved value outside 0 to 5 leaves none
			// active.
			for(int i=0;i<=5;i++)
			{
				if(i==PlayerPrefs.GetInt(_GOcount+"PowerUpPurchased"))
				{
					BikePowerUp[i].SetActive(true);
					ChangeText(i,_GOcount);
				}
				else
				{
					BikePowerUp[i].SetActive(false);
				}
			}
		}
		if(_GOcount==2)
		{		
			for(int i=0;i<=5;i++)
			{
				if(i==PlayerPrefs.GetInt(_GOcount+"PowerUpPurchased"))
				{
					AutoPowerUp[i].SetActive(true);
					ChangeText(i,_GOcount);
				}
				else
				{
					AutoPowerUp[i].SetActive(false);
				}
			}
		}
		if(_GOcount==3)
		{		
			for(int i=0;i<=5;i++)
			{
				if(i==PlayerPrefs.GetInt(_GOcount+"PowerUpPurchased"))
				{
					CarPowerUp[i].SetActive(true);
					ChangeText(i,_GOcount);
				}
				else
				{
					CarPowerUp[i].SetActive(false);
				}
			}
		}
		if(_GOcount==4)
		{		
			for(int i=0;i<=5;i++)
			{
				if(i==PlayerPrefs.GetInt(_GOcount+"PowerUpPurchased"))
				{
					SuperHeroPowerUp[i].SetActive(true);
					ChangeText(i,_GOcount);
				}
				else
				{
					SuperHeroPowerUp[i].SetActive(false);
				}
			}
		}
		if(_GOcount==5)
		{		
			for(int i=0;i<=5;i++)
			{
				if(i==PlayerPrefs.GetInt(_GOcount+"PowerUpPurchased"))
				{
					MagnetPowerUp[i].SetActive(true);
					ChangeText(i,_GOcount);
				}
				else
				{
					MagnetPowerUp[i].SetActive(false);
				}
			}
		}
		if(_GOcount==6)
		{		
			for(int i=0;i<=5;i++)
			{
				if(i==PlayerPrefs.GetInt(_GOcount+"PowerUpPurchased"))
				{
					RadioPowerUp[i].SetActive(true);
					ChangeText(i,_GOcount);
				}
				else
				{
					RadioPowerUp[i].SetActive(false);
				}
			}
		}
	}
	
	 
}
