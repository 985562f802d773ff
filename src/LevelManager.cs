/*
 * Holds the per-level settings list, indexed by the level number to load.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {

	public List<Levels> _Levels = new List<Levels>(10);

}//class LevelManager
