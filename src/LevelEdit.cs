/*
 * Places a level's finish trigger and sets its vehicle count. Start and ResetLevelTime both turn
 * the loaded level's time and a fixed speed into a track length, spawn the trigger prefab at that
 * depth and set 100 vehicles; each first destroys the earlier trigger.
 */
using UnityEngine;
using System.Xml.Serialization;
using GreedyGame.Commons.Utils;
using UnityEngine.UI;
using GreedyGame.UnityAssets;


public class LevelEdit : MonoBehaviour {

	public PlayerMovementValues _PlayerMovementValues;
	GameManager _GameManager;

	public int _LevelNo;
	public float _fTime;
	public float _fPlayerSpeed;
	public float _LevelDist;
	public Transform _EndTrigger;
	private Transform mEndTrigger;

	private void Start () {
		_GameManager = GameManager.instance;

		SetDist ();
	}

	public void SetDist() {
		CalculateLevelDist ();
		CalculateVeh ();
	}

	void CalculateLevelDist () {
		_fPlayerSpeed = 2f;
		_LevelDist = _fPlayerSpeed * _GameManager._LevelManager._Levels [_GameManager._ObstacleManager._iLevelToLoad]._LevelTime / Time.deltaTime;

		// With speed 2, time 10 and deltaTime 0.02 the length is 1000, which rounds to (3 + 1) *
		// 260 + 130 = 1170, so the result always exceeds the raw value.
		int roundoff = (int)_LevelDist / 260;
		_LevelDist = (roundoff + 1) * 260 + 130;

		if (mEndTrigger != null) {
			Destroy (mEndTrigger.gameObject);
		}
		mEndTrigger = Instantiate (_EndTrigger);
		mEndTrigger.position = new Vector3 (mEndTrigger.position.x, mEndTrigger.position.y, _LevelDist);
	}

	void CalculateVeh () {
		_GameManager._ObstacleManager.TotalVehicles = 100;
	}

	public void ResetLevelTime() {
		// Keeps a single finish trigger in the scene across resets.
		if (mEndTrigger != null) {
			Destroy (mEndTrigger.gameObject);
		}

		_fPlayerSpeed = 2f;
		_GameManager = GameManager.instance;
		_LevelDist = _fPlayerSpeed * _GameManager._LevelManager._Levels [_GameManager._ObstacleManager._iLevelToLoad]._LevelTime / Time.deltaTime;

		int roundoff = (int)_LevelDist / 260;
		_LevelDist = (roundoff + 1) * 260 + 130;

		mEndTrigger = Instantiate (_EndTrigger);
		mEndTrigger.position = new Vector3 (mEndTrigger.position.x, mEndTrigger.position.y, _LevelDist);

		_GameManager._ObstacleManager.TotalVehicles = 100;
	}
	
}
