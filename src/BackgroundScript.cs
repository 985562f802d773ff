/*
 * The background starts hidden until any instance has shown it once, because the static counter
 * persists across scene loads. Start shows it after TurnOnAfterSecs.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour {

	public GameObject Background;
	public float TurnOnAfterSecs = 2f;

	static int counter = 0;

	void Awake()
	{
		if(counter == 0)
		{
			Background.SetActive(false);
		}
	}

	void Start () {
		Invoke("TurnMeOn", TurnOnAfterSecs);
	}

	void TurnMeOn()
	{
		Background.SetActive(true);
		counter ++;
	}
}
