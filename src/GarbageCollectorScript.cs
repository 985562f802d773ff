/*
 * Every five seconds, forces a garbage collection when the target frame rate is above 50, then
 * restarts its coroutine.
 */
using UnityEngine;
using System.Collections;


public class GarbageCollectorScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		StartCoroutine("GarbageCollect");
	}
	
	private IEnumerator GarbageCollect()
	{
		yield return new WaitForSeconds (5);
		if (Application.targetFrameRate > 50f) {
			
			System.GC.Collect();
			
			Debug.Log ("GarbegeCollector");
		}
		StartCoroutine("GarbageCollect");
	}
}
