/*
 * Finds the MusicBox and SoundFXBox scene objects on Awake and forwards play, pause, resume, stop,
 * slow-down and game-pause calls to their players. It is reached through SoundManager.Instance.
 * OnDestroy runs the callback that lets SoundManager drop its reference.
 */
using UnityEngine;

public class SoundManagerImplementation : MonoBehaviour
{
	public delegate void DestroyCallBack();
	public DestroyCallBack _DestroyCallBack;
	
	#region Implementation
	
	[HideInInspector]
	public SFXPlayer mSoundFXPlayer;
	[HideInInspector]
	public MusicPlayer mBGMusicPlayer;
	
	void Awake()
	{
		// The lookup happens once in Awake, so both boxes must already be in the scene when
		// Instance is first read. If one is missing, its field stays null and every call does
		// nothing for it.
		GameObject music = GameObject.Find("MusicBox");
		if(music != null)
			mBGMusicPlayer = music.GetComponent<MusicPlayer>();
		
		music = GameObject.Find("SoundFXBox");
		if(music != null)
			mSoundFXPlayer = music.GetComponent<SFXPlayer>();
	}
	
	
	public void PlaySFX(string pString = "", float pVolume = 1f)
	{
		if(mSoundFXPlayer != null)
		{
			mSoundFXPlayer.PlaySound(pString,pVolume);
		}
	}
	
	public void PlayBGMusic(string pString = "", float pVolume = 1f)
	{
		if(mBGMusicPlayer != null)
			mBGMusicPlayer.PlaySound(pString,pVolume);
	}

	public void OnPause()
	{
		if(mSoundFXPlayer != null)
			mSoundFXPlayer.Pause();

		if(mBGMusicPlayer != null)
			mBGMusicPlayer.Pause();
	}
	
	public void OnResume()
	{
		if(mSoundFXPlayer != null)
			mSoundFXPlayer.Resume();
		
		if(mBGMusicPlayer != null)
			mBGMusicPlayer.Resume();
	}
	
	public void OnSlowDown(bool pState)
	{
		if(mBGMusicPlayer != null)
			mBGMusicPlayer.OnSlowDown(pState);
		if(mSoundFXPlayer != null)
			mSoundFXPlayer.OnSlowDown(pState);
	}

	public void OnStop()
	{
		if(mSoundFXPlayer != null)
			mSoundFXPlayer.Stop();
		if(mBGMusicPlayer != null)
			mBGMusicPlayer.Stop();
	}

	public void GamePaused()
	{
		if(mBGMusicPlayer != null)
			mBGMusicPlayer.GamePaused();
		if(mSoundFXPlayer != null)
			mSoundFXPlayer.GamePaused();
	}
	
	public void GameResumed()
	{
		if(mBGMusicPlayer != null)
			mBGMusicPlayer.GameResumed();
		if(mSoundFXPlayer != null)
			mSoundFXPlayer.GameResumed();
	}
	
	
	#endregion
	
	void OnDestroy()
	{
		if(_DestroyCallBack != null)
			_DestroyCallBack();
	}
}
