/*
 * Runs its actions one after another.
 */
using System.Collections;

public class CSequence : CAction
{
	private CAction[] mActions;

	public void actionWithActions (params CAction[] pActions)
	{
		mActions = pActions;
	}

	/// <summary>
	/// Replaces the timed base loop, so an empty sequence ends at once.
	/// </summary>
	public override IEnumerator Run ()
	{
		foreach (CAction action in mActions) {
			IEnumerator steps = action.Run ();
			// Each child runs inside this coroutine, so it starts only after the previous one
			// ends.
			while (steps.MoveNext ()) {
				yield return steps.Current;
			}
		}
	}
}
