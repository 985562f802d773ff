/*
 * Keeps the road sections, ordered from the back one to the front one, each a parent of its own
 * PathEnd trigger and with its own name. SwapPaths moves the back section, which the player has
 * just left, _fPathLength past the front one; ResetthePath puts them back where the run started.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathPoolManager : MonoBehaviour {

	public List<Transform> _Paths;

	public float _fPathLength = 260.0f;

	private List<Transform> mStartPaths;

	private List<Vector3> mStartPositions = new List<Vector3>();

	void Awake ()
	{
		mStartPaths = new List<Transform>(_Paths);
		foreach (Transform path in _Paths)
		{
			mStartPositions.Add (path.position);
		}
	}

	public void SwapPaths ()
	{
		Transform path = _Paths [0];
		path.position = _Paths [_Paths.Count - 1].position + new Vector3 (0.0f, 0.0f, _fPathLength);
		_Paths.RemoveAt (0);
		_Paths.Add (path);
	}

	public void ResetthePath ()
	{
		_Paths.Clear ();
		for (int i = 0; i < mStartPaths.Count; i++)
		{
			mStartPaths [i].position = mStartPositions [i];
			_Paths.Add (mStartPaths [i]);
		}
		//the first section's PathEnd must swap again
		GameManager.instance._CollisionManager.PrevRoad = "null";
	}
}
