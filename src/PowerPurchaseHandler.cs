/*
 * An empty MonoBehaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerPurchaseHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
