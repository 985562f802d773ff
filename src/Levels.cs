/*
 * Serializable per-level settings: duration in seconds and vehicle types.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

[Serializable]
public class Levels {

	public int _LevelTime = 10;
	//level 10 seconds
	public List<LevelEditor> _VehTypesList = new List<LevelEditor>(5);

}//class Levels
