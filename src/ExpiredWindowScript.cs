/*
 * OK destroys the assigned expired-window canvas, which closes that window.
 */
using UnityEngine;

public class ExpiredWindowScript : MonoBehaviour 
{
	public GameObject ExpiredWindowCanvas;

	// Use this for initialization
	void Start () 
	{
	
	}

	public void SelectOk()
	{
		Destroy(ExpiredWindowCanvas);
	}
}
