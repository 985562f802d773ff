/*
 * Scales the target's x and y to the given scale over the given time, from the scale it has when
 * the action starts.
 */
using UnityEngine;

public class CScaleTo : CAction
{
	private GameObject mTarget;
	private Vector3 mStartScale;
	private Vector2 mEndScale;

	public void actionWith (GameObject pTarget, Vector2 pScale, float pfDuration)
	{
		mTarget = pTarget;
		mEndScale = pScale;
		mfDuration = pfDuration;
	}

	protected override void OnStart ()
	{
		mStartScale = mTarget.transform.localScale;
	}

	protected override void OnStep (float pfProgress)
	{
		Vector3 endScale = new Vector3 (mEndScale.x, mEndScale.y, mStartScale.z);
		mTarget.transform.localScale = Vector3.Lerp (mStartScale, endScale, pfProgress);
	}
}
