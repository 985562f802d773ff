/*
 * Places the loaded level's vehicles ahead of the player, one a frame while the game is ready or
 * played. Each goes in a random lane at z = mfNextVehicleZ, which then moves on by _fGap, until
 * mfNextVehicleZ is _fDistanceAhead past the player or TotalVehicles are placed. The first round of
 * the level's types (each _iCount times, in list order) goes to Vehicles, the copies after it to
 * ClonedVehicles.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleManager : MonoBehaviour {

	public static ObstacleManager mInstance;

	public int _iLevelToLoad;

	//z where the next vehicle goes
	public float mfNextVehicleZ = 70.0f;

	public int TotalVehicles;

	public float _fGap = 80.0f;

	public float _fDistanceAhead = 400.0f;

	public List<Transform> Vehicles = new List<Transform>();

	public List<Transform> ClonedVehicles = new List<Transform>();

	void Awake ()
	{
		mInstance = this;
	}

	void Update ()
	{
		GameManager gameManager = GameManager.instance;
		PlayerController player = PlayerController.PlayerInstace;
		int placed = Vehicles.Count + ClonedVehicles.Count;
		if ((gameManager._eGamestates != eGameStates.eGameReady && gameManager._eGamestates != eGameStates.eGameplay) || placed >= TotalVehicles || mfNextVehicleZ > player.mPlayerTransform.position.z + _fDistanceAhead)
		{
			return;
		}
		List<LevelEditor> types = gameManager._LevelManager._Levels [_iLevelToLoad]._VehTypesList;
		int round = 0;
		foreach (LevelEditor type in types)
		{
			round += type._iCount;
		}
		if (round <= 0)
		{
			return;
		}
		//walks the round to the type whose turn it is
		int i = 0, index = placed % round;
		while (index >= types [i]._iCount)
		{
			index -= types [i]._iCount;
			i++;
		}
		Transform vehicle = Instantiate (types [i]._Vehicle);
		//the player's lanes: its starting x, and _HorizontalRangeToShift to either side
		float x = player.mInitialPlayerPos.x + (Random.Range (0, 3) - 1) * player._PlayerMovementValues._HorizontalRangeToShift;
		vehicle.position = new Vector3 (x, vehicle.position.y, mfNextVehicleZ);
		if (vehicle.GetComponent<VehiclesHandler> () != null)
		{
			vehicle.GetComponent<VehiclesHandler> ()._fSpeed = types [i]._fSpeed;
		}
		(placed < round ? Vehicles : ClonedVehicles).Add (vehicle);
		mfNextVehicleZ += _fGap;
	}

	/// <summary>
	/// Removes the vehicles placed so far and starts placing _iLevelToLoad's from z = 70.
	/// </summary>
	public void LoadSelectedLevel ()
	{
		foreach (Transform vehicle in Vehicles)
		{
			if (vehicle != null)
				Destroy (vehicle.gameObject);
		}
		foreach (Transform vehicle in ClonedVehicles)
		{
			if (vehicle != null)
				Destroy (vehicle.gameObject);
		}
		Vehicles.Clear ();
		ClonedVehicles.Clear ();
		mfNextVehicleZ = 70.0f;
	}

	public void ResetObstacles ()
	{
		LoadSelectedLevel ();
	}

	//the callers have already set _iLevelToLoad
	public void LoadNextLevelObstacles ()
	{
		LoadSelectedLevel ();
	}
}
