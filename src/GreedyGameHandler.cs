/*
 * Puts ad textures onto eleven scene materials. Start schedules eleven methods by name to run once
 * after 0.3 seconds. Each method looks up the texture that GreedyAdManager.AdUnitTextures holds
 * for one fixed array element's unit id, and sets it as that element's main texture.
 */
using UnityEngine;
using GreedyGame.Runtime.Common;

public class GreedyGameHandler : MonoBehaviour 
{
	/// <summary>
	/// Each slot is used by exactly one method, at a fixed index from 0 to 10. The array therefore
	/// needs at least eleven entries in that order, each with its _MatObj and _strUnitId set.
	/// </summary>
	[SerializeField] private GreedyGamesMaterialHandler[] _arrGreedyObjects;

	GreedyAdManager mInstance;
	
	void Start()
	{
		// Invoke finds methods by their string names, so renaming any CheckFor method means
		// changing its string here too.
		Invoke("CheckForTruck", 0.3f);
		Invoke("CheckForCafeteria", 0.3f);
		Invoke("CheckForBuildingArch", 0.3f);
		Invoke("CheckForBriberix",0.3f);
		Invoke("CheckForSignBoards",0.3f);
		Invoke("CheckForBusStop",0.3f);
		Invoke("CheckForPowerUpAuto",0.3f);
		Invoke("CheckForPowerUpScooter",0.3f);
		Invoke("CheckForPowerUpCar",0.3f);
		Invoke("CheckForTalletoBuilding",0.3f);
		Invoke("CheckForTalletoSmallBuilding",0.3f);
		
	}
	

	void CheckForTruck()
	{
		// Slot 0. The other methods repeat this line for slots 1 through 10.
		_arrGreedyObjects[0]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[0]._strUnitId];
	}
	void CheckForCafeteria()
	{
		_arrGreedyObjects[1]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[1]._strUnitId];
	}
	
	void CheckForBuildingArch()
	{
		_arrGreedyObjects[2]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[2]._strUnitId];
	}
	
	void CheckForBriberix()
	{
		_arrGreedyObjects[3]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[3]._strUnitId];
	}
	
	void CheckForSignBoards()
	{
		_arrGreedyObjects[4]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[4]._strUnitId];
	}
	
	void CheckForBusStop()
	{
		_arrGreedyObjects[5]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[5]._strUnitId];
	}
	
	void CheckForPowerUpAuto()
	{
		_arrGreedyObjects[6]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[6]._strUnitId];
	}
	
	void CheckForPowerUpScooter()
	{
		_arrGreedyObjects[7]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[7]._strUnitId];
	}
	
	void CheckForPowerUpCar()
	{
		_arrGreedyObjects[8]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[8]._strUnitId];
	}
	
	void CheckForTalletoBuilding()
	{
		_arrGreedyObjects[9]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[9]._strUnitId];
	}
	
	void CheckForTalletoSmallBuilding()
	{
		_arrGreedyObjects[10]._MatObj.mainTexture = GreedyAdManager.AdUnitTextures[_arrGreedyObjects[10]._strUnitId];
	}
			
	
}
