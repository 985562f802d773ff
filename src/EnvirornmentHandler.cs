using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Recycles scenery tiles 260 units long: four are placed at start, one more each time
/// LaterEnvirornmentCreation runs, and older ones are destroyed so at most four stay alive.
/// </summary>
public class EnvirornmentHandler : MonoBehaviour {

	public List<Transform> EnvirornmentSet;

	public List<Transform> InstantiatedTransforms = new List<Transform>();

	public Transform mSwappableEnvi;

	public Transform _LevelEndEnvi;
	//Declaring the vector of the position to swap
	Vector3 mvecPositonToSwap = new Vector3(0.0f, 0.0f,0.0f);
	
	//Declaring the reference envi number
	public int _iEnviNumber;
	
	//Declaring the size of the ground set
	private int miSize;
	
	int ArrayNumber;
	
	//The value taht decides the env swapping distance
	public float _fSwappingDistance;
	
	// Use this for initialization
	void Start () {
	
		_iEnviNumber = 0;
		//Gets the size of the list
		miSize = EnvirornmentSet.Count;
		InitialEnvirornmentCreation();

	}

	
	//creates the first four environment sets one after another
    private void InitialEnvirornmentCreation()
	{
		Debug.Log ("Environment size = " + miSize);
		// Needs at least four entries in EnvirornmentSet; tiles go at z 0, 260, 520 and 780.
		for(int i = 0;i <= 3;i++)
		{
			mSwappableEnvi = Object.Instantiate(EnvirornmentSet[i]);
			mSwappableEnvi.position = mvecPositonToSwap;
			_fSwappingDistance += 260.0f;
			//sets the position of the set of array by ßassing the above value for the environmnet
			mvecPositonToSwap.Set (0.0f, 0.0f, _fSwappingDistance);
			InstantiatedTransforms.Add(mSwappableEnvi);
			ArrayNumber++;
		}
	}
	
	public void LaterEnvirornmentCreation()
	{
		
		//swaps the position of the ground depending upon the player position
		//Resets to 0 if it reaches more than or equal to size of the environment
		if(_iEnviNumber == miSize)
		{
			_iEnviNumber = 0;
		}
		
		// Exact float comparison; the end tile appears only if LevelDist + 130 is a multiple of
		// 260, for example 910.
		if(_fSwappingDistance == GameManager.instance._LevelEdit._LevelDist + 130)
		{	
			mSwappableEnvi = Object.Instantiate(_LevelEndEnvi);
		}
		else
		{
			mSwappableEnvi = Object.Instantiate(EnvirornmentSet[_iEnviNumber]);
		}	
		mSwappableEnvi.position = mvecPositonToSwap;
		_fSwappingDistance += 260.0f;
		//sets the position of the set of array by ßassing the above value for the environmnet
		mvecPositonToSwap.Set (0.0f, 0.0f, _fSwappingDistance);
		InstantiatedTransforms.Add(mSwappableEnvi);
		_iEnviNumber++;

			
	DestroyTransforms();
	
	}

	//destroys the oldest transforms while five or more are stored
	void DestroyTransforms()
	{
		// Keeps the four newest tiles, dropping the oldest first.
		while(InstantiatedTransforms.Count >= 5)
		{
            Destroy(InstantiatedTransforms[0].gameObject);
            InstantiatedTransforms.RemoveAt(0);
		}
		
		
	}

	public void ResetEnvirornment()
	{
		_iEnviNumber = 0;
		mvecPositonToSwap = new Vector3(0.0f, 0.0f,0.0f);
		_fSwappingDistance = 0.0f;
		miSize = EnvirornmentSet.Count;
		// Removes every old tile before the four new ones are placed.
		foreach(Transform tile in InstantiatedTransforms)
			Destroy(tile.gameObject);
		InstantiatedTransforms.Clear();
		DestroyTransforms();
		InitialEnvirornmentCreation();

	}
	
	
}
