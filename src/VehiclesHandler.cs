/*
 * A vehicle's own behaviour: while the game is played it drives along its own forward direction at
 * _fSpeed units a second (0 for a parked one); a crash with the player stops it where it was hit.
 */
using UnityEngine;

public class VehiclesHandler : MonoBehaviour {

	public float _fSpeed;

	void Update ()
	{
		if (GameManager.instance._eGamestates == eGameStates.eGameplay)
		{
			transform.Translate (0f, 0f, _fSpeed * Time.deltaTime);
		}
	}

	public void OnCollisionWithPlayer ()
	{
		_fSpeed = 0f;
	}
}
