/*
 * Handles the player's contacts in the runner. Trigger entries collect coins, advance the path
 * pool and the level, and start magnet, radio or vehicle power-ups. Solid collisions with
 * obstacles or the end marker end the run or the level. Every step goes through the shared
 * GameManager instance, whose references Start caches. The active power-up is held in
 * _PowerUpGenerator._PowerUps, which both handlers read. Each trigger entry finishes with
 * ChangeCharacter, so the visible player model follows whatever power-up state that trigger left
 * behind.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollisionManager : MonoBehaviour {
	
	private GameManager mGameManager;
	
	private PathPoolManager mPathPoolManager;
	
	private PlayerController mPlayerController;

	public BoxCollider _MagnetTrigger;

	private EnvirornmentHandler mEnvirornmentHandler;
	
	/// <summary>
	/// Name of the parent of the last path end passed; the first PathEnd always swaps unless its
	/// parent is itself named null.
	/// </summary>
	public string PrevRoad = "null";
	
	void Start()
	{
		mGameManager = GameManager.instance;
		mPathPoolManager = mGameManager._PathPoolManager;
		mPlayerController = mGameManager._PlayerController;
		mEnvirornmentHandler = mGameManager._EnvirornmentHandler;
		// Magnet visuals and the magnet trigger start hidden; only the MagnetPowerUp case below
		// turns them on.
		mGameManager._PlayerController.MagnetMaterial.SetActive(false);
		_MagnetTrigger.gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other)	
	{
		switch(other.gameObject.tag)
		{
		case "Coins":
			// Coins at exactly height 1 are tracked in CoinsList and coins at any other height in
			// SuperCoinsList; the coin leaves its list before Destroy so the generator holds no
			// destroyed object.
			if(other.gameObject.transform.position.y == 1f){
				GameManager.instance._CoinsGenerator.CoinsList.Remove(other.gameObject);
			}
			else{
				GameManager.instance._CoinsGenerator.SuperCoinsList.Remove(other.gameObject);
			}
			mGameManager._ScoreHandler._TotalCoinsCount++;
			AudioHandler.AudioInstance.PlayCoinCollectionSound();
			Destroy(other.gameObject);
			break;
		case "PathEnd":
			// A path end swaps paths and builds the next environment once per road; touching
			// another PathEnd under the same parent only logs.
			if(PrevRoad != other.gameObject.transform.parent.name){
				PrevRoad=other.gameObject.transform.parent.name;
				mPathPoolManager.SwapPaths();
				mEnvirornmentHandler.LaterEnvirornmentCreation();
			}
			else{
				Debug.Log("Found the bug");
			}
			
			break;
		case "End":
			// Loads the pending level number, then advances it; e.g. with _iLevelToLoad 14 the
			// level becomes 14, the counter reaches 15, wraps to 1 and coins are flagged for
			// regeneration.
			mGameManager._LevelEdit._LevelNo = mGameManager._ObstacleManager._iLevelToLoad;
			mGameManager._ObstacleManager._iLevelToLoad++;
			if(mGameManager._ObstacleManager._iLevelToLoad>=15)
			{
				mGameManager._ObstacleManager._iLevelToLoad =1;
				mGameManager._bRegenerateCoin=true;
			}
			mGameManager._LevelEdit.SetDist();
			break;
		case "MagnetPowerUp":
			// The magnet can be taken when no magnet timer is running or while radio is active,
			// whatever the power-up timer says.
			if(mGameManager._CoinsGenerator._iMagnetTimer <= 0 || mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eRadio)
			{
				mGameManager._PlayerController.MagnetMaterial.SetActive(true);
				mGameManager._PlayerController._MagnetTriggerGO.SetActive(true);
				// This pickup is hidden by disabling its root renderer and first child, not by
				// deactivating the root as the other power-ups are.
				other.transform.root.gameObject.GetComponent<MeshRenderer>().enabled = false;
				other.transform.root.transform.GetChild(0).gameObject.SetActive(false);
				Debug.Log("Child = " + other.transform.root.transform.GetChild(0));
				mGameManager._Magnet.StartMagnetPower();
				mGameManager._CoinsGenerator.StartMagnetPower();
			}
		break;
		
		case "RadioTransistesPowerUp":
			// Radio needs only that radio is not already active and the power-up timer has run
			// out; unlike the vehicle cases it does not require _PowerUps to be eNone.
			if(mGameManager._PowerUpGenerator._PowerUps != ePowerUps.eRadio && mGameManager._CoinsGenerator.miPowerUpTimer <= 0)
			{
				ResetPlayerForPowerUps();
				mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eRadio;
				mGameManager._CoinsGenerator.GetPowerUpTimwerValues();
				mGameManager._PlayerController.ShieldMaterial.SetActive(true);
				other.transform.root.gameObject.SetActive(false);
			}
		break;
		case "SuperHeroPowerUp":
			// Super hero needs no power-up, no magnet, no running power-up timer and a player who
			// is not Dead; every super coin is re-enabled before the flight starts.
			if(mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eNone && mGameManager._CoinsGenerator._iMagnetTimer <=0 && mGameManager._CoinsGenerator.miPowerUpTimer <= 0 && mGameManager._PlayerController._PlayerActionState != ePlayerActionState.Dead)
			{
				Debug.Log(mGameManager._CoinsGenerator.SuperCoinsList.Count);
				for(int i=0;i<mGameManager._CoinsGenerator.SuperCoinsList.Count;i++){
					mGameManager._CoinsGenerator.SuperCoinsList[i].gameObject.SetActive(true);
				}
				ResetPlayerForPowerUps();
				mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eSuperHero;
				mGameManager._CoinsGenerator.GetPowerUpTimwerValues();
				mGameManager._PlayerController.SuperHeroFly();
				other.transform.root.gameObject.SetActive(false);
			}
			break;
		case "CarPowerUp":
			// The three vehicle cases differ only in the enum value: reset the player, load the
			// timer, switch control to Automatic, change speed, then hide the pickup root.
			if(mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eNone && mGameManager._CoinsGenerator._iMagnetTimer <= 0 && mGameManager._CoinsGenerator.miPowerUpTimer <= 0){
				ResetPlayerForPowerUps();
				mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eCar;
				mGameManager._CoinsGenerator.GetPowerUpTimwerValues();
				mGameManager._PlayerController._PlayerActionState = ePlayerActionState.Automatic;
				mGameManager._PlayerController.ChangePlayerSpeedOnPower();
				other.transform.root.gameObject.SetActive(false);
			}
			break;
		case "ScooterPowerUp":
			if(mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eNone && mGameManager._CoinsGenerator._iMagnetTimer <= 0 && mGameManager._CoinsGenerator.miPowerUpTimer <= 0){
				ResetPlayerForPowerUps();
				mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eScooter;
				mGameManager._CoinsGenerator.GetPowerUpTimwerValues();
				mGameManager._PlayerController._PlayerActionState = ePlayerActionState.Automatic;
				mGameManager._PlayerController.ChangePlayerSpeedOnPower();
				other.transform.root.gameObject.SetActive(false);
			}
			break;
		case "AutoRickshawPowerUp":
			if(mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eNone && mGameManager._CoinsGenerator._iMagnetTimer <= 0 && mGameManager._CoinsGenerator.miPowerUpTimer <= 0){
				ResetPlayerForPowerUps();
				mGameManager._PowerUpGenerator._PowerUps = ePowerUps.eAuto;
				mGameManager._CoinsGenerator.GetPowerUpTimwerValues();
				mGameManager._PlayerController._PlayerActionState = ePlayerActionState.Automatic;
				mGameManager._PlayerController.ChangePlayerSpeedOnPower();
				other.transform.root.gameObject.SetActive(false);
			}
			break;
		default:
			break;
		}
		// Runs after every trigger, including untagged ones, so the shown model matches _PowerUps.
		ChangeCharacter();
	}
	
	/// <summary>
	/// Puts the player at height 1.92 with zero velocity, keeping x and z, so a jump or fall in
	/// progress does not carry into the power-up.
	/// </summary>
	void ResetPlayerForPowerUps(){
		Vector3 PlayerPosn = mGameManager._PlayerController.mPlayerTransform.position;
		PlayerPosn.y = 1.92f;
		mGameManager._PlayerController.mPlayerBody.velocity = Vector3.zero;
		mGameManager._PlayerController.mPlayerTransform.position = PlayerPosn;
		}
	
	void OnCollisionEnter(Collision other)
	{
		switch(other.gameObject.tag)
		{
		case "Obstacles":
			// While radio, super hero or a vehicle power-up is active, obstacles are ignored;
			// outside gameplay they are ignored too.
			if(mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eRadio || mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eSuperHero || mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eCar ||mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eScooter ||mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eAuto)
			{
				return;
			}	
			else
			{
				if(GameManager.instance._eGamestates != eGameStates.eGameplay)
				{
					return;
				}
				
				// Every BoxCollider under the obstacle's root becomes a trigger, so later contacts
				// with it arrive as trigger events; magnet visuals are then switched off and the
				// level marked Failed before the game over event.
				foreach(BoxCollider Collider in other.transform.root.gameObject.GetComponentsInChildren<BoxCollider>())
					Collider.isTrigger=true;
				mGameManager._PlayerController._MagnetTriggerGO.SetActive(false);
				mGameManager._PlayerController.MagnetMaterial.SetActive(false);
				mGameManager._eLevelStatus= eLevelStatus.Failed;
				// Only an obstacle with a VehiclesHandler on the struck object itself gets the
				// collision callback.
				if(other.transform.GetComponent<VehiclesHandler>() != null)
				{
					other.transform.GetComponent<VehiclesHandler>().OnCollisionWithPlayer();
				}
				mPlayerController.GameOverEvent();
				// Stores the obstacle that ended the run in the public _CollidedObj.
				_CollidedObj = other.gameObject;
			}
		break;
			
		// Reaching the end solidly starts the celebration, marks the level a success and sets the
		// camera to rotate.
		case "End":
			Debug.Log(other.gameObject.tag);
			mPlayerController.Celeberate();
			mGameManager._eLevelStatus=eLevelStatus.Success;
			mGameManager._eCameraStatus=eCameraStatus.eRotate;
		break;
		default:
		break;
		}
	}


	public GameObject _Human;
	public GameObject _Auto;
	public GameObject _Scooter;
	public GameObject _Car;

	/// <summary>
	/// Exactly one of the four models is active: car, scooter and auto map to their own object, and
	/// every other power-up state, none included, shows _Human.
	/// </summary>
	public void ChangeCharacter(){



		if(mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eCar){
			_Human.SetActive(false);
			_Car.SetActive(true);
			_Scooter.SetActive(false);
			_Auto.SetActive(false);
			
		}
		else if(mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eScooter){
			_Human.SetActive(false);
			_Car.SetActive(false);
			_Scooter.SetActive(true);
			_Auto.SetActive(false);
			
		}
		else if(mGameManager._PowerUpGenerator._PowerUps == ePowerUps.eAuto){
			
			_Human.SetActive(false);
			_Car.SetActive(false);
			_Scooter.SetActive(false);
			_Auto.SetActive(true);
			
		}
		else{
			_Human.SetActive(true);
			_Car.SetActive(false);
			_Scooter.SetActive(false);
			_Auto.SetActive(false);
		}
	}

	public GameObject _CollidedObj;
}
