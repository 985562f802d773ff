/*
 * One vehicle type of a level: the prefab, how many of it the level places in one round, and the
 * speed it drives at (0 for a parked one).
 */
using UnityEngine;
using System;

[Serializable]
public class LevelEditor {

	public Transform _Vehicle;
	public int _iCount = 1;
	public float _fSpeed;

}//class LevelEditor
