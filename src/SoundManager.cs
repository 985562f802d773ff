/*
 * Creates one GameObject carrying SoundManagerImplementation the first time Instance is read. The
 * cached reference is cleared when that object is destroyed, so the next read builds a fresh one.
 */
using UnityEngine;

public class SoundManager 
{
	private static SoundManagerImplementation mInstance = null;
	public static SoundManagerImplementation Instance
	{
		get
		{
			if(mInstance == null)
			{	
				GameObject mSoundManager = new GameObject();
				mSoundManager.name = "SoundManagerImplementation";
				mInstance = mSoundManager.AddComponent<SoundManagerImplementation>();
				mInstance._DestroyCallBack = OnDestroyCallBack;
			}
			return mInstance;
		}
	}
	
	private static void OnDestroyCallBack()
	{
		mInstance = null;
	}
}
