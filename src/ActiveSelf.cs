/*
 * Each time the object is enabled, re-activates it and every descendant found in Awake. Children
 * that were inactive during Awake are not in that list.
 */
using UnityEngine;

public class ActiveSelf : MonoBehaviour 
{
	private Transform[] childs;
	void Awake() 
	{
		childs = GetComponentsInChildren<Transform>();
	}
	
	void OnEnable () 
	{
		for(int i = 0; i < childs.Length; i++)
		{
			childs[i].gameObject.SetActive(true);
		}
		print(childs.Length + "@@@@@@@");
	}

}
