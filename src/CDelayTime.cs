/*
 * Does nothing for the given time; used between the actions of a sequence.
 */
public class CDelayTime : CAction
{
	public void actionWithDuration (float pfDuration)
	{
		mfDuration = pfDuration;
	}
}
