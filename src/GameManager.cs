using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public static GameManager instance = null;

	public bool _IsCardBoard;

	public static bool _IsIGLRunning = false;

	public static bool _IsIGLFirstTime;

	//Declaring the Instance of the Revive Screen
	public ReviveScreenGUIItemsMaager _ReviveScreen; 
    //Declaring fields for all the classes in the script

	//Declaring the instance of the PlayerController
	public PlayerController _PlayerController;

	//Declaring the instance of the CollisionManager
	public CollisionManager _CollisionManager;
	
	//Declaring the instance of the PathPoolManager
	public PathPoolManager _PathPoolManager;
	
	//Declaring the instance of the EnvirornmentHandler
	public EnvirornmentHandler _EnvirornmentHandler;
	
	//Declaring the instance of the ObstacleManager
	public ObstacleManager _ObstacleManager;
	
	//Declaring the instance of the CoinsGenerator
	public CoinsGenerator _CoinsGenerator;
	
	//Declaring the instance of the PowerUp Generator
	public PowerUpGenerator _PowerUpGenerator;
	
	//Declaring the instance of the ScoreHandler
	public ScoresHandler _ScoreHandler;
	
	//Declaring the instance of the ScreenManager for Main Screens
	public ScreenManager _MainScreenManger;
	
	//Declaring the instance of the ScreenManager for popup screens
	public ScreenManager _PopUpScreenManager;
	
	//Declaring the instance of the LevelManager
	public LevelManager _LevelManager;
	
	public LevelEdit _LevelEdit;
	
	public AudioHandler _AudioHandler;
	
	//Declaring the instane of the gamestate
	public eGameStates _eGamestates;
	
	public eLevelStatus _eLevelStatus;
	
	public ePageStatus _eapageStatus;
	
	public eButtonStatus _eButtonStatus;
	
	public eCameraStatus _eCameraStatus;
	
	public bool _bRegenerateCoin;
	
	// seed value
	public static int SeedValue;		
	public bool _IsIGL;
	
	public Magnet _Magnet;

	public int[] RandomNumbers;

	/// <summary>
	/// Unity creates MonoBehaviours itself, and the constructor sets the instance before Awake
	/// runs.
	/// </summary>
	private GameManager()
	{
		instance = this;
	}
	
	//Makes the instance of the script to get used in other
	//scripts as a reference
	void Awake () 
	{
		//activetes the bgm
		_eGamestates = eGameStates.None;
		// Runs in Awake, so _AudioHandler must be assigned in the inspector; it is never looked
		// up.
		_AudioHandler.PlayBgm();
		_LevelManager = FindObjectOfType<LevelManager>();
		_LevelEdit = FindObjectOfType<LevelEdit>();
		_ObstacleManager  = FindObjectOfType<ObstacleManager> ();
	}
	
	//start the game calling the main menu
	void Start ()
	{
		LoadMainMenu ();
		// GarbageCollectorScript only collects above 50, so this cap keeps it from running.
		Application.targetFrameRate = 50;
	}

	//loads the main menu
	public void LoadMainMenu()
	{
		if (_IsIGLRunning)
		{
			if(_IsIGLFirstTime)
			{
				Debug.Log("Setting First Time");
				// Reset to 0 on the first run so the next increment seeds 1 and levels follow a
				// repeatable order.
				SeedValue = 0;
			}
			
			_IsIGLFirstTime = false;
			LoadGamePlay();
		}
		else
		{
			// loads the homescreen
			_MainScreenManger.LoadScreen("HomeScreen");
		}
	}
	
	//this function is used to load the gameplay screen
	public  void LoadGamePlay()
	{
		
		// The order is rebuilt on every load, but only the first entry is used to pick a level
		// from 1 to 15.
		SetRandomNumbers(15, 0);
		
		_ObstacleManager._iLevelToLoad 	= 	RandomNumbers[0];
		
		_ObstacleManager.LoadSelectedLevel();
		_eGamestates								=	eGameStates.eGameStart;
		//Sets the game state to ready
		instance._eGamestates						=	eGameStates.eGameReady;
		//sets the button status to enabled
		instance._eButtonStatus						=	eButtonStatus.Enabled;
		//loads the gameplay screen
		instance._MainScreenManger.LoadScreen		(	"GamePlayScreen"	);
		instance._LevelEdit.ResetLevelTime();
		instance._ObstacleManager.mfNextVehicleZ =70.0f;
	}


	public void SetRandomNumbers(int pArrayLength = 10, int pSeedValue = 0)
	{
		//seed value for the random function
		Random.seed =SeedValue =  SeedValue+1 ;
		int i = 0;
		RandomNumbers = new int[pArrayLength];
		for (; i < RandomNumbers.Length; i ++) 
		{
			RandomNumbers[i] = i  +  1;
		}
		
		i=0;
		for (; i < RandomNumbers.Length; i ++) 
		{
			// Swaps each slot with the index after a random one; example: r = 14 gives t = 0 for a
			// length of 15. The values stay a permutation of 1 to pArrayLength.
			int r = (int) (Random.value * 100f) % pArrayLength;
			int t = (r + 1) % (pArrayLength);
			int temp = RandomNumbers[t];
			RandomNumbers[t] = RandomNumbers[i];
			RandomNumbers[i] = temp; 
		}
	}
}
