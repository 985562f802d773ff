/*
 * An action run on a GameObject over time (on game time). runAction starts it; Run is the step by
 * step work, which a sequence runs in turn. The components stay on the object when done.
 */
using UnityEngine;
using System.Collections;

public class CAction : MonoBehaviour
{
	protected float mfDuration;

	public void runAction ()
	{
		StartCoroutine (Run ());
	}

	public virtual IEnumerator Run ()
	{
		OnStart ();
		for (float fTime = 0; fTime < mfDuration; fTime += Time.deltaTime) {
			OnStep (fTime / mfDuration);
			yield return null;
		}
		OnStep (1);
	}

	protected virtual void OnStart ()
	{
	}

	protected virtual void OnStep (float pfProgress)
	{
	}
}
