using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Lays out coin rows ahead of the player, spawns the raised super coins for the superhero
/// power-up, and counts down every power-up timer once per frame while blinking the player
/// materials near expiry.
/// </summary>
public class CoinsGenerator : MonoBehaviour {
	
	/// <summary>
	/// Z of the next coin; it starts behind the origin and grows by 25 for every step of the layout
	/// loop, placed or skipped.
	/// </summary>
	[SerializeField]private float mfCoinDist = -40.0f;
	
	public int _iNumberofCoinsToGen = 20;
	
	private Vector3 mvecCoinsPos = Vector3.zero;
	
	//List of coins in the level
	public List<GameObject> CoinsList;
	
	//list of old coins
	public List<GameObject> OldCoinslist;
	
	//list of super coins
	public List<GameObject> SuperCoinsList;
	
	//list of old super coins
	public List<GameObject> OldSuperCoinsList = new List<GameObject>();
	
	//Declares the instance of GameMnager
	private GameManager mGameManager;
	
	//Declares the instance of CoinsPowerUp
	private eCoin_PowerUp _eCoin_PowerUp;
	
	//Deckares the instance of CoinsMod
	private eCoinMode _eCoinMode;
	
	//Declares the instance of the coins object
	public GameObject _CoinQuad;
	
	/// <summary>
	/// Distance per timer tick used to size the super coin trail: 2.5 times the power-up duration
	/// in ticks.
	/// </summary>
	private float mfFramRatebyPlyr = 2.5f;
	
	//minimum powerups time value untill blinking is considered as start
	private int mMinimumValueForBlink = 90;

	//the same for the magnet, whose timer runs beside the others
	private int mMagnetMinimumValueForBlink = 90;
	
	//Declares the instance of the coin generation count
	private int miCoinsGenCount = 0;
	
	//declares the instance of the count variable
	private int miCount = 0;
	
	//declares the instance of the random range value
	private int miRandomHelper = 0;
	
	//Declares the instance of YPos
	private int miYposHelper = 0;
	
	private int miDistanceBtwPowerUps = 0;
	
	//Declares the instance of the power up timer
	public int miPowerUpTimer = 0;
	
	//declares the instance of the Magnet timer
	public int _iMagnetTimer = 0;
	
	//declares the instance of the isrestart variable
	public bool mbIsrestart=false;
	
	//declares the instance of the generate variable
	private bool mbGenerate = false;
	
	//declares the instance of the generate power ups variable
	private bool mbGeneratePWRups = false;

	public bool _IsMagnetActive = false;

	public bool IsStartedBlinking = false;	
	
	//declares the instance of the super dist variable
	private float mfSuperDist = 0f;
	
	//declared the instance of the superlevelcoins z position variable
	private float mfsuperCoinZpos = 0f;
	
	private Vector3 mvecSuperCoinPos;
	
	[SerializeField]
	private bool mbOneUpdate;
	
	private int miSC_Count=0;
	
	private int miSC_Xpos=0;
	
	private bool mbCanChange =false;
	
	private bool IsBlink;
	
	public int miSuperCoins = 0;
	
	private int miSuperCoinCount = 0;
	
	private GameObject mCoins;
	
	private GameObject mSuperCoins;
	
	// Use this for initialization
	void Start () 
	{
		mbIsrestart=false;
		
		mGameManager = GameManager.instance;
		
		//Sets the initial time value to 0
		miPowerUpTimer = 0;
		
		//sets the count to 0 initially
		miCoinsGenCount = 0;
		
		//sets the count to 0 initially 
		miSuperCoinCount = 0;
		
		//sets the total count of score to 0
		mGameManager._ScoreHandler._TotalCoinsCount = 0;
		
		//Sets the power up to none
		mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eNone;
		
		//Sets the count to 0 initially
		miCount = 0;
		
		IsStartedBlinking=false;
	}
	
	/// <summary>
	/// Coins are laid out one step per frame, not all at once, while the game is ready or a
	/// regeneration has been requested.
	/// </summary>
	void Update () 
	{	
		//Checks whether gamestate is ready
		if (mGameManager._eGamestates == eGameStates.eGameReady || mGameManager._bRegenerateCoin)
		{
			//Checks whether the powerups are created or not
			if(!mbGeneratePWRups)
			{
				mGameManager._PowerUpGenerator.GeneratePowerUp ();
				mbGeneratePWRups = true;
				CalculateSuperHeroCoin();
			}
			
			//Calcualtes the number of coins need to generate
			CalculateCoins();
			
			//checks whether the number of coins generated in lesser than the intially generated count
			if(miCoinsGenCount <= _iNumberofCoinsToGen)
			{	
				//Checks whether the number of coins generated are lesser than the count which is already generated.
				if (miCount <= 6)
				{
					//Sets the value for the first five instatntiated coins 
					if(miCount == 0)
					{
						miRandomHelper = Random.Range(0, 3);
						// Every branch below gives eStraight, so rows are always at height 1
						// whatever value is drawn here.
						miYposHelper = Random.Range(0, 2);
					}
					//switches the height of the previously generated random coins
					switch(miYposHelper)
					{
					case 0:
						_eCoinMode = eCoinMode.eStraight;
						break;
					case 1:
						_eCoinMode = eCoinMode.eStraight;
						break;
					default:
						_eCoinMode = eCoinMode.eStraight;
						break;
					}
					//Fixes the y pos of the coins
					FixCoinYPOs ();
					
					//Switches the different random values of all the previously geerated random numebr
					switch(miRandomHelper)
					{
					case 0:
						_eCoin_PowerUp = eCoin_PowerUp.eMiddle;
						break;
					case 1:
						_eCoin_PowerUp = eCoin_PowerUp.eLeft;
						break;
						
					case 2:
						_eCoin_PowerUp = eCoin_PowerUp.Right;
						break;
					default :
						_eCoin_PowerUp = eCoin_PowerUp.eMiddle;
						break;
					}
					//Fixes the x,y,z pos of the coins depending upon the previously generated random numbers
					FixCoinPos ();
				}
				//Checks whether the genrating has to done or not
				if (mbGenerate)
				{
					//Generates the coin objects
					GenerateCoins ();
				}
				//Increases the coins distance by 25
				mfCoinDist += 25;
				//Increases the count value
				miCount++;
				//Checks whether count value has reached six or over
				if(miCount>= 6)
				{
					//resets the count value to zero
					miCount = 0;
					//changes the generating flag
					mbGenerate= !mbGenerate;
				}
				
			}
			else
			{
				//changes the instantitaion flag to false
				mGameManager._bRegenerateCoin = false;
			}	
		}
		//Checks whether the gamestate is gameplay
		if (mGameManager._eGamestates == eGameStates.eGameplay )
		{
			//switches according to the type of power ups
			switch(mGameManager._PowerUpGenerator._PowerUps)
			{
				//checks whether power up type is none
				case ePowerUps.eNone :
					//Sets the timer value to 0 if power ups is none
					miPowerUpTimer = 0;
					break;

				case ePowerUps.eMagnet:
					break;
					// checks whether power up type is radio
				case ePowerUps.eRadio:
					//Runs the radio timer
					RunRadioTimer ();
					break;
					// checks whether power up type is superhero
				case ePowerUps.eSuperHero:
					//Runs the superhero timer
					RunSuperHeroTimer ();
					break;
					// checks whether power up type is carpower
				case ePowerUps.eCar:
					//Runs the car power timer
					RunCarTimer ();
					break;
				case ePowerUps.eScooter:
					//Runs the scooter power timer
					RunScooterTimer ();
					break;
				case ePowerUps.eAuto:
					//Runs the auto power timer
					RunAutoRickshawTimer ();
					break;
				default:
					break;
			}
			// The magnet timer runs alongside whichever other power-up is active, so both can
			// count down in the same frame.
			RunMagnetPowerTimer();
			//checks whether the player position has reached above 35% of the coins generated distance
			if(PlayerController.PlayerInstace.transform.position.z >= 0.35f*mfCoinDist)
			{
				//sets the instantiate coin flag to true
				mGameManager._bRegenerateCoin = true;
				//sets the generate power up to false
				mbGeneratePWRups = false;
				//sets the coins genapcount to 0
				miCoinsGenCount = 0;
			}	
		}
		//checks whether the gamestate is gameabort or not
		else if(mGameManager._eGamestates == eGameStates.eGameAbort)
		{	
			// Abort clears one coin and one super coin per frame, spreading destruction over
			// several frames.
			if(CoinsList.Count==0)
			{
				return;
			}
			//Checks whether the count is not zero
			if(CoinsList.Count!=0)
			{
				//Checks whether zero index of the coins list is null or not
				if(CoinsList[0]==null)
				{
					//continues
				}
				//destroys the coins object at zero index
				else{
					Destroy(CoinsList[0]);
				}
				//removes the zero index of the coins list
				CoinsList.RemoveAt (0);
			}
				//check for the supercoins list count
				if(SuperCoinsList.Count!=0)
				{
					//checks whetehr the zero indew of the super coins list is null or not
					if(SuperCoinsList[0]==null)
					{
						//continues
					}
					//destroys the super coins list at zero index
					else{
						Destroy(SuperCoinsList[0]);
					}	
					// removes the zero index of the super coin list
					SuperCoinsList.RemoveAt(0);
				}
			//resets the coins distance to -40
			mfCoinDist = -40.0f;
		}
		//checks whether the game state is neither gamepause nor gameready, where the coins are being laid
		else if((mGameManager._eGamestates != eGameStates.eGamePause) && (mGameManager._eGamestates != eGameStates.eGameReady))
		{
			//sets the power up time to zero initially
			miPowerUpTimer = 0;
			//sets the coins gen counrt to  zero initially
			miCoinsGenCount = 0;
			//sets the super coins count to 0 intially
			miSuperCoinCount = 0;
		}
	}

	private IEnumerator OnRestartDeletecoins()
	{
		yield return null;
	}

	void GenerateCoins()
	{
		//Sets the random position of the coins depending upon the random value
		mvecCoinsPos.Set (mvecCoinsPos.x,	mvecCoinsPos.y,	mfCoinDist);		

		// On restart the new coin's slot index may still hold an old object, which is destroyed
		// before the replacement is appended.
		if(mbIsrestart && miCoinsGenCount < CoinsList.Count && (CoinsList[miCoinsGenCount] != null))
		{
			Destroy(CoinsList[miCoinsGenCount]);
		}
		
		//instantiates the coin prefab
		mCoins = Object.Instantiate(_CoinQuad);
		//Adds to the global coins list
		CoinsList.Add(mCoins);
		//sets the list coins position 
		mCoins.transform.position = mvecCoinsPos;
		//increases the count
		miCoinsGenCount++;
	}
	
	#region calculatecoin
	//calculates the number of coins required for the level
	void CalculateCoins()
	{
		// Fixed at 100 every frame, so the serialized value has no lasting effect; with the <=
		// check this makes 101 coins.
		_iNumberofCoinsToGen = 100;
	}


	void CalculateSuperHeroCoin()
	{

		// Matches the spawned power-up by its instance name, so renaming the prefab stops super
		// coins from appearing.
		if(mGameManager._PowerUpGenerator._PowerUpTrns != null && mGameManager._PowerUpGenerator._PowerUpTrns.name=="D_SuperHero powerup_01(Clone)")
		{
			if(!mbOneUpdate)
			{
				miSuperCoinCount = 0;
				mGameManager._CoinsGenerator.GetPowerUpTimwerValues();
				mbOneUpdate=true;
				mfsuperCoinZpos=mGameManager._PowerUpGenerator._PowerUpTrns.position.z;
			
				// Uses the duration one upgrade level above the purchased level; example: 2.5
				// times a value of 400 gives 1000 units, and 1000 / 25 gives 40 super coins.
				mfSuperDist = (mfFramRatebyPlyr)*(mGameManager._ScoreHandler._powerUpTimerValues[PlayerPrefs.GetInt ("4PowerUpPurchased")+1]);
				miSuperCoins = ((int)mfSuperDist)/25;
			
				StartCoroutine("GenerateSuperCoins");
			}
		}
		
		
	}
	IEnumerator GenerateSuperCoins()
	{
		// The <= makes miSuperCoins + 1 coins; they are all created in one frame, since the only
		// yield comes after the loop.
		while(miSuperCoinCount<=(miSuperCoins))
		{
			if(mbIsrestart && miSuperCoinCount < SuperCoinsList.Count && (SuperCoinsList[miSuperCoinCount] != null))
				{
					Destroy(SuperCoinsList[miSuperCoinCount]);
				}
			
			mSuperCoins = Object.Instantiate(_CoinQuad);
			// Super coins stay hidden until shown elsewhere.
			mSuperCoins.SetActive(false);
			SuperCoinsList.Add(mSuperCoins);
			
			mfsuperCoinZpos+=25;
			SetSuperCoinsXpos();
			
			mvecSuperCoinPos = new Vector3(mvecSuperCoinPos.x,7.0f,mfsuperCoinZpos);
			mSuperCoins.transform.position = mvecSuperCoinPos;
			
			miSuperCoinCount++;
		}
		yield return null;
		StopCoroutine("GenerateSuperCoins");
		mbOneUpdate=false;
	}
	
	/// <summary>
	/// Keeps the lane for three coins while counting up, then while counting back down redraws the
	/// lane only at the top of the count, so lanes change about every three coins.
	/// </summary>
	void SetSuperCoinsXpos()
	{
		if(!mbCanChange)
		{
			miSC_Count++;
			if(miSC_Count>=3)
			{
				mbCanChange = true;
			}
		}
		else if(mbCanChange)
		{
			if(miSC_Count>=3)
			{
				miSC_Xpos = Random.Range(0,3);
			}
			miSC_Count--;
			
			if(miSC_Count<=0)
			{
				mbCanChange = false;
			}
		}
		
	switch(miSC_Xpos)
		{
		case 0:
			mvecSuperCoinPos.x = -4.5f;
			break;
		case 1:
			mvecSuperCoinPos.x = 0.0f;
			break;
		case 2:
			mvecSuperCoinPos.x = 4.5f;
			break;
		default:
			mvecSuperCoinPos.x = 0.0f;
			break;	
		}
	}
	
	#endregion
	// Fixes the xPosition of the coins depending upon the random range value 
	void FixCoinPos()
	{
		switch(_eCoin_PowerUp)
		{
		case eCoin_PowerUp.eMiddle:
			mvecCoinsPos.Set ((0.0f), mvecCoinsPos.y, mvecCoinsPos.z);
			break;
			
		case eCoin_PowerUp.eLeft:
			mvecCoinsPos.Set ((-4.5f), mvecCoinsPos.y, mvecCoinsPos.z);
			break;
		case eCoin_PowerUp.Right:
			mvecCoinsPos.Set ((4.5f), mvecCoinsPos.y, mvecCoinsPos.z);
			break;
		default :	
			mvecCoinsPos.Set ((0.0f), mvecCoinsPos.y, mvecCoinsPos.z);
			break;
		}
	}
	
	//Fixes the yPosition of the coins depending upon the random range value 
	void FixCoinYPOs()
	{
		switch(_eCoinMode)
		{
		case eCoinMode.eStraight:
			mvecCoinsPos.Set (mvecCoinsPos.x, 1.0f, mvecCoinsPos.z);
			break;
			
		case eCoinMode.eHeap:
			switch(miCount)
			{
			case 1:
				mvecCoinsPos.Set (mvecCoinsPos.x, 1.0f, mvecCoinsPos.z);
				break;
			case 2:
				mvecCoinsPos.Set (mvecCoinsPos.x, 4.0f, mvecCoinsPos.z);
				break;
			case 3:
				mvecCoinsPos.Set (mvecCoinsPos.x, 4.0f, mvecCoinsPos.z);
				break;
			case 4:
				mvecCoinsPos.Set (mvecCoinsPos.x, 1.0f, mvecCoinsPos.z);
				break;
			default :	
				mvecCoinsPos.Set (mvecCoinsPos.x,1.0f, mvecCoinsPos.z);
				break;
			}
			break;
		default :	
			mvecCoinsPos.Set (mvecCoinsPos.x, 1.0f, mvecCoinsPos.z);
			break;
		}
	}
	
	#region powerups
	
	//Gets the timer values for all the power ups
	void GetTmerValues()
	{
		// Reads the level but only logs when it is 5; it assigns nothing.
		int i = PlayerPrefs.GetInt ("3PowerUpPurchased");
		
		if(i==5)
		{
			Debug.Log ("Assign power up value here");
		}
	}
	
	public void StartMagnetPower()
	{
		_iMagnetTimer = mGameManager._ScoreHandler._powerUpTimerValues[PlayerPrefs.GetInt ("5PowerUpPurchased")];
		_IsMagnetActive = true;
	}
    
	public void RunMagnetPowerTimer()
	{
		if(!_IsMagnetActive)
		{
			return;
		}
		_iMagnetTimer--;
		// Each blink lowers the threshold by 9, so toggles happen when the timer reaches 90, 81,
		// 72 and so on, about every 9 ticks.
		if(_iMagnetTimer<= mMagnetMinimumValueForBlink)
		{
			IsStartedBlinking = true;
			mMagnetMinimumValueForBlink-=9;
			IsBlink = !IsBlink;
			BlinkEffeck(IsBlink);
		}
		if(_iMagnetTimer <= 0)
		{
			IsStartedBlinking = false;
			BlinkEffeck(false);
			mGameManager._PlayerController.MagnetMaterial.SetActive(false);
			mGameManager._CollisionManager._MagnetTrigger.gameObject.SetActive(false);
			// The threshold is restored to 90 only at expiry; ending a power-up any other way
			// leaves it lowered.
			mMagnetMinimumValueForBlink = 90;
			_IsMagnetActive=false;
		}
	}
	//run the timer if radio is activated
	private void RunRadioTimer() {
		
		miPowerUpTimer--;
		if(miPowerUpTimer<= mMinimumValueForBlink)
		{
			IsStartedBlinking = true;
			mMinimumValueForBlink-=9;
			IsBlink = !IsBlink;
			BlinkEffeck(IsBlink);
		}
		
		if(miPowerUpTimer <= 0)
		{
			IsStartedBlinking = false;
			BlinkEffeck(false);
			mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eNone;
			mGameManager._PlayerController.ShieldMaterial.SetActive(false);
			mMinimumValueForBlink = 90;
		}
	}
	
	/// <summary>
	/// Removing entries while indexing forward skips the element after each removal, so the method
	/// calls itself until the list is empty.
	/// </summary>
	public void DestroySuperCoins()
	{
		for(int i=0;i<GameManager.instance._CoinsGenerator.SuperCoinsList.Count;i++)
		{
			if(GameManager.instance._CoinsGenerator.SuperCoinsList[i] != null)
			{
				Destroy (GameManager.instance._CoinsGenerator.SuperCoinsList[i].gameObject);
				GameManager.instance._CoinsGenerator.SuperCoinsList.RemoveAt (i);
			}
			else
			{
				GameManager.instance._CoinsGenerator.SuperCoinsList.RemoveAt (i);
			}
		}
		if(GameManager.instance._CoinsGenerator.SuperCoinsList.Count > 0)
		{
		  DestroySuperCoins();
		}
	}
	
	//run the timer if super hero is activated
	private void RunSuperHeroTimer()
	{	
		miPowerUpTimer--;
		if(miPowerUpTimer<= mMinimumValueForBlink)
		{
			IsStartedBlinking = true;
			mMinimumValueForBlink-=9;
			IsBlink = !IsBlink;
			BlinkEffeck(IsBlink);
		}
		// Super coins go one tick before the state changes, so the trail is gone when the landing
		// begins.
		if(miPowerUpTimer<=1)
		{
			DestroySuperCoins();
		}
		if(miPowerUpTimer <= 0)
		{
			IsStartedBlinking = false;
			BlinkEffeck(false);
			mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eNone;
			mGameManager._PlayerController._PlayerActionState = ePlayerActionState.Landing;
			mMinimumValueForBlink = 90;
		}
	}
	//run the timer if car is activated
	private void RunCarTimer() {
		miPowerUpTimer--;
		if(miPowerUpTimer<= mMinimumValueForBlink)
		{
			IsStartedBlinking = true;
			mMinimumValueForBlink-=9;
			IsBlink = !IsBlink;
			BlinkEffeck(IsBlink);
		}
		if(miPowerUpTimer <= 0)
		{
			IsStartedBlinking = false;
			BlinkEffeck(false);
			mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eNone;
			mGameManager._PlayerController._PlayerActionState = ePlayerActionState.Running;
			// Vehicle timers return the player to running, swap the character back and restore the
			// normal speed, in that order.
			mGameManager._CollisionManager.ChangeCharacter ();
			mGameManager._PlayerController.ChangePlayerSpeedOnPower ();
			mMinimumValueForBlink = 90;
		}
	}
	//run the timer if scooter is activated
	void RunScooterTimer() {
		miPowerUpTimer--;
		if(miPowerUpTimer<= mMinimumValueForBlink)
		{
			IsStartedBlinking = true;
			mMinimumValueForBlink-=9;
			IsBlink = !IsBlink;
			BlinkEffeck(IsBlink);
		}
		if(miPowerUpTimer <= 0)
		{
			IsStartedBlinking = false;
			BlinkEffeck(false);
			mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eNone;
			mGameManager._PlayerController._PlayerActionState = ePlayerActionState.Running;
			mGameManager._CollisionManager.ChangeCharacter ();
			mGameManager._PlayerController.ChangePlayerSpeedOnPower ();
			mMinimumValueForBlink = 90;
		}
	}
	//run the timer if auto is activated
	private void RunAutoRickshawTimer() {
		miPowerUpTimer--;
		if(miPowerUpTimer<= mMinimumValueForBlink)
		{
			IsStartedBlinking = true;
			mMinimumValueForBlink-=9;
			IsBlink = !IsBlink;
			BlinkEffeck(IsBlink);
		}
		if(miPowerUpTimer <= 0)
		{
			IsStartedBlinking = false;
			BlinkEffeck(false);
			mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eNone;
			mGameManager._PlayerController._PlayerActionState = ePlayerActionState.Running;
			mGameManager._CollisionManager.ChangeCharacter ();
			mGameManager._PlayerController.ChangePlayerSpeedOnPower ();

			mMinimumValueForBlink = 90;
		}
	}

	
	/// <summary>
	/// true shows the alternate materials and false restores the normal ones, on every renderer at
	/// once whatever the active vehicle.
	/// </summary>
	public void BlinkEffeck (bool pBool)
	{
		if(pBool)
		{
			mGameManager._PlayerController._PlayerRenderer.material = mGameManager._PlayerController._heroBodyMat;
			mGameManager._PlayerController._CarRenderer0.material = mGameManager._PlayerController.carMat1;
			mGameManager._PlayerController._CarRenderer1.material = mGameManager._PlayerController.carMat1;
			mGameManager._PlayerController._CarRenderer2.material = mGameManager._PlayerController.carMat1;
			mGameManager._PlayerController._scooterRenderer.material = mGameManager._PlayerController.scooterMat1;
			mGameManager._PlayerController._autoRenderer.material = mGameManager._PlayerController.autoMat1;
			
		}
		else
		{
			mGameManager._PlayerController._PlayerRenderer.material = mGameManager._PlayerController._playerBodyMat;
			mGameManager._PlayerController._CarRenderer0.material = mGameManager._PlayerController.carMat0;
			mGameManager._PlayerController._CarRenderer1.material = mGameManager._PlayerController.carMat0;
			mGameManager._PlayerController._CarRenderer2.material = mGameManager._PlayerController.carMat0;
			mGameManager._PlayerController._scooterRenderer.material = mGameManager._PlayerController.scooterMat0;
			mGameManager._PlayerController._autoRenderer.material = mGameManager._PlayerController.autoMat0;
		}
	}
	#endregion
	
	//Gets the power up duration from the purchased upgrade levels
	public void GetPowerUpTimwerValues()
	{
		// Duration comes from the shared timer table indexed by the stored upgrade level for each
		// power-up key; a level outside the table throws.
		switch(mGameManager._PowerUpGenerator._PowerUps)
		{
		case ePowerUps.eNone:
			break;
		case ePowerUps.eMagnet:
			_iMagnetTimer = mGameManager._ScoreHandler._powerUpTimerValues[PlayerPrefs.GetInt ("5PowerUpPurchased")];
			break;
		case ePowerUps.eRadio:
			miPowerUpTimer = mGameManager._ScoreHandler._powerUpTimerValues[PlayerPrefs.GetInt ("6PowerUpPurchased")];
			break;
		case ePowerUps.eSuperHero:
			miPowerUpTimer = mGameManager._ScoreHandler._powerUpTimerValues[PlayerPrefs.GetInt ("4PowerUpPurchased")];
			break;
		case ePowerUps.eCar:
			miPowerUpTimer = mGameManager._ScoreHandler._powerUpTimerValues[PlayerPrefs.GetInt ("3PowerUpPurchased")];
				
				Debug.Log(miPowerUpTimer+"get power up timer value"+PlayerPrefs.GetInt ("UpgradedTimer")+"range");
			break;
		case ePowerUps.eScooter:
			miPowerUpTimer = mGameManager._ScoreHandler._powerUpTimerValues[PlayerPrefs.GetInt ("1PowerUpPurchased")];				
			break;
		case ePowerUps.eAuto:
			miPowerUpTimer = mGameManager._ScoreHandler._powerUpTimerValues[PlayerPrefs.GetInt ("2PowerUpPurchased")];
			break;
		default:
			miPowerUpTimer = mGameManager._ScoreHandler._powerUpTimerValues[PlayerPrefs.GetInt ("UpgradedTimer")];
			break;
		}
	}
	
	private void GenerateLaterPowerUps()
	{
		if(mbGeneratePWRups)
		{
			// Allows another power-up placement every 1000 units of player z.
			if(PlayerController.PlayerInstace.transform.position.z - miDistanceBtwPowerUps > 1000)
			{
				miDistanceBtwPowerUps+=1000;
				mbGeneratePWRups = false;
			}
		}
		if(!mbGeneratePWRups)
		{
			mGameManager._PowerUpGenerator.FixMorePowerUps();
			mbGeneratePWRups = true;
		}
	}
	
	/// <summary>
	/// Destroys the objects but leaves the lists holding destroyed references, which the null
	/// checks elsewhere skip.
	/// </summary>
	public void OnReStartDeleteCoins()
	{
		Debug.Log("OnReStartDeleteCoins = "+CoinsList.Count);
		foreach(GameObject g in CoinsList)
		{
			if(g!=null)
			{
				Destroy(g);
			}
			
		}	
		
		foreach(GameObject g1 in SuperCoinsList)
		{
			if(g1!=null)
			{
				Destroy(g1);
			}
			
		}
		Debug.Log("Before Coins Destroy");
	}
	
	/// <summary>
	/// Puts the generator back to its start values for a new run; the coin lists are not cleared
	/// here.
	/// </summary>
	public void ResetCoinGeneration()
	{
		mGameManager._PlayerController.ShieldMaterial.SetActive(false);
		mGameManager._PlayerController.MagnetMaterial.SetActive(false);
		mGameManager._PlayerController._MagnetTriggerGO.SetActive(false);
		mGameManager._PowerUpGenerator.DeleteOldPowerups();
		//Resetting coin generator values
		mfCoinDist = -40.0f;
		miCoinsGenCount = 0;
		_iNumberofCoinsToGen = 100;
		mbGeneratePWRups = false;
		IsStartedBlinking=false;
		mGameManager._ScoreHandler._TotalCoinsCount = 0;
		miSuperCoinCount = 0;
		mbOneUpdate=false;
		miCount= 0;
		miPowerUpTimer = 0;
	}
}
