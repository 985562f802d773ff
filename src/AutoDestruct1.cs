/*
 * Destroys its GameObject duration seconds after Start; a duration of 0 destroys it without delay.
 */
using UnityEngine;

public class  AutoDestruct1: MonoBehaviour {
	public float duration;
	// Use this for initialization
	void  Start (){
		DestructObject (duration);
	}
	void DestructObject(float time){
		Destroy (gameObject,time);
	}
}
