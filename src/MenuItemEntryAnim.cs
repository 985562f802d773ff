/*
 * Moves its menu item from where it starts to _EndPos while its screen enters. _EndPos is read on
 * every step, so the screen may change it in its own Start.
 */
using UnityEngine;

public class MenuItemEntryAnim : MonoBehaviour
{
	public Vector3 _EndPos;

	private Vector3 mStartPos;
	private float mfProgress;

	void Start ()
	{
		mStartPos = transform.position;
	}

	void Update ()
	{
		if (mfProgress < 1) {
			mfProgress = Mathf.Min (1, mfProgress + Time.unscaledDeltaTime / GUIItemsManager.ANIMATION_TIME);
			transform.position = Vector3.Lerp (mStartPos, _EndPos, mfProgress);
		}
	}
}
