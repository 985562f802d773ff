/*
 * Sits on the magnet trigger in front of the player (PlayerController._MagnetTriggerGO, the same
 * object as CollisionManager._MagnetTrigger). While the power is on, coins that enter the trigger
 * are pulled to the player along the ground, at their own height, where the usual pickup collects
 * them.
 */
using UnityEngine;
using System.Collections.Generic;

public class Magnet : MonoBehaviour {

	public float _fPullSpeed = 150.0f;

	private bool mbIsMagnetOn;

	private List<Transform> mPulledCoins = new List<Transform>();

	public void StartMagnetPower ()
	{
		mPulledCoins.Clear ();
		mbIsMagnetOn = true;
	}

	public void StopMagnetPower ()
	{
		mbIsMagnetOn = false;
		mPulledCoins.Clear ();
	}

	void OnTriggerEnter (Collider other)
	{
		if (mbIsMagnetOn && other.gameObject.tag == "Coins" && !mPulledCoins.Contains (other.transform))
		{
			mPulledCoins.Add (other.transform);
		}
	}

	void Update ()
	{
		Vector3 playerPos = PlayerController.PlayerInstace.mPlayerTransform.position;
		//collected coins are destroyed: drop them
		mPulledCoins.RemoveAll (coin => coin == null);
		foreach (Transform coin in mPulledCoins)
		{
			coin.position = Vector3.MoveTowards (coin.position, new Vector3 (playerPos.x, coin.position.y, playerPos.z), _fPullSpeed * Time.deltaTime);
		}
	}
}
