/*
 * Declares a Unity component holding a screen text element and time counters.
 */
using UnityEngine;

public class DisplayTime : MonoBehaviour {
	public GUIText TimeText;
	string pStr;
	string pStr1;
	float TimeerCount=0;
	float mins = 0f;
	float sec = 0f;

	void Start(){	
	}

}
