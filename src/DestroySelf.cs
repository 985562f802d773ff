/*
 * Deactivates its GameObject, rather than destroying it, once accumulated frame time exceeds
 * timeout. It then resets the timer so the object can be reused.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour {

	private float time = 0;
	
	public float timeout = 0.5f; 
	
	void Update () 
	{
		time += Time.deltaTime;
		
		if(time > timeout)
		{
			time = 0;
			gameObject.SetActive(false);
			
		}
		
	}
	
	public void SetTimeOut(float t)
	{
		timeout = t;
	}
	
	public void ResetTime()
	{
		time = 0;
	}
	
	
}
