/*
 * Moves a progress marker up a bar during gameplay. Start reads the player's starting z and the
 * level length from GameManager and turns them into a fixed step per frame. Each gameplay frame
 * the marker is translated upward by that step, without scaling by frame time.
 */
using UnityEngine;

public class ProjectionHandler : MonoBehaviour {

	private GameManager _GameManager;
	public GUIItemImage _CharecterIndigator;
	public GUIItemImage _DistanceBG;

	private Vector3 mPlayerInitPos; 

	private PlayerController mPlayerController;
	private float mfTargetDistance;
	private float mfPlayerspeed;
	private float totaldist;

	void Start () 
	{
		_GameManager = GameManager.instance;
		mPlayerController = _GameManager._PlayerController;
		mPlayerInitPos = mPlayerController.mInitialPlayerPos;

		// The marker's free travel is the bar height minus the marker height, both read from
		// localScale.y.
		mfTargetDistance = _DistanceBG.transform.localScale.y - _CharecterIndigator.transform.localScale.y;
		totaldist = _GameManager._LevelEdit._LevelDist - mPlayerInitPos.z;

		// Example: a free height of 2 over a distance of 440 gives a step of 2 * 2.2 / 440 = 0.01
		// per frame.
		mfPlayerspeed = ((mfTargetDistance * 2.2f) / totaldist);
	}

	void Update () 
	{
		if (_GameManager._eGamestates == eGameStates.eGameplay) 
		{
			// When the distance is zero the recompute is skipped and the previous step is kept.
			if(totaldist != 0)
				mfPlayerspeed = ((mfTargetDistance * 2.2f) / totaldist);
			
			_CharecterIndigator.transform.Translate(Vector3.up * mfPlayerspeed);
		}
	}
}
