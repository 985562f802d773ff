/*
 * Spawns obstacle prefabs on three independent timers. Each frame Update advances three counters
 * and runs the three timer methods. When a counter reaches its threshold from _FreqOfGenerarion,
 * the timer resets it, instantiates a prefab from _VehToBeUsed and places it at this spawner's x
 * and y, with z taken from _ObstacleManager.mfNextVehicleZ. A timer whose slot the array lacks
 * spawns nothing.
 */
using UnityEngine;

public class Level_0 : MonoBehaviour {

	private Transform InstantiateObj;

	public int _Level = 0;

	public Transform[] _VehToBeUsed;


	public float[] _FreqOfGenerarion;


	public e_PowerUp _e_PowerUp;


	public ObstacleManager _ObstacleManager;


	/// <summary>
	/// One accumulator per timer, indexed 0 to 2 to match Veh0Timer, Veh1Timer and Veh2Timer.
	/// </summary>
	private float[] count = new float[3];

	void Start()
	{
		_e_PowerUp = e_PowerUp._PowerUp0;

		// Sizes the array set in the Inspector by level, keeping its prefabs: three slots for
		// level 0 and one for level 1. Any other level keeps the assigned array.
		switch(_Level)
		{
			case 0: System.Array.Resize (ref _VehToBeUsed, 3);
					break;
			case 1: System.Array.Resize (ref _VehToBeUsed, 1);
					break;
		}
	}



	void Update () 
	{
		// Each counter grows by one per frame here and again by Time.deltaTime inside its timer,
		// so thresholds are reached after roughly that many frames rather than seconds.
		count [0]++;
		count [1]++;
		count [2]++;

		Veh0Timer ();
		Veh1Timer ();
		Veh2Timer ();
	}


	private void Veh0Timer()
	{
		count [0] += Time.deltaTime;

		if (count [0] >= _FreqOfGenerarion [0]) 
		{
			count [0] = 0;
			InstantiateObj = Instantiate (_VehToBeUsed [0]);
			PlaceToGenerate ();
		}
	}


	private void Veh1Timer()
	{
		count [1] += Time.deltaTime;

		if (_VehToBeUsed.Length > 1 && count [1] >= _FreqOfGenerarion [1]) 
		{
			count [1] = 0;
			InstantiateObj = Instantiate (_VehToBeUsed [1]);
			PlaceToGenerate ();
		}
	}


	private void Veh2Timer()
	{
		count [2] += Time.deltaTime;

		if (_VehToBeUsed.Length > 2 && count [2] >= _FreqOfGenerarion [2]) 
		{
			count [2] = 0;
			InstantiateObj = Instantiate (_VehToBeUsed [2]);
			PlaceToGenerate ();
		}
	}


	/// <summary>
	/// Works on InstantiateObj, so it must run right after a timer has set that field.
	/// </summary>
	private void PlaceToGenerate()
	{
		InstantiateObj.position = new Vector3 (
			transform.position.x, 
			transform.position.y, 
			_ObstacleManager.mfNextVehicleZ);
	}


	private void Set_PowerUp(int pIndex)
	{
		switch (pIndex) 
		{
			case 0: InstantiateObj.position.Set (-4f, 0.5f, _ObstacleManager.mfNextVehicleZ);
					break;

			case 1: InstantiateObj.position.Set (0f, 0.5f, _ObstacleManager.mfNextVehicleZ);
					break;

			case 2: InstantiateObj.position.Set (4f, 0.5f, _ObstacleManager.mfNextVehicleZ);
					break;		
		}
	}


}
