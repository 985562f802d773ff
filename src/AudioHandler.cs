/*
 * Plays background music on the main camera source and one-shot effects on the player and UI
 * sources, picking clips by fixed array index. Music calls check the "MusicStatus" preference and
 * effect calls check "SoundStatus"; a value of 0 enables playback. Awake runs Init before
 * publishing this object as AudioInstance.
 */
using UnityEngine;

public class AudioHandler : GUIItemsManager
{
	public static AudioHandler AudioInstance;
	
	public AudioSource MainCameraAudioSource;
	
	public AudioSource PlayerAudioSource;

	public AudioSource UIAudioSource;
	
	public AudioClip[] _AudiuoClip;

	public AudioClip[] _PLayerAudioClip;
	
	public AudioClip[] _UIAudioClip;
	
	void Awake ()
	{
		Init ();
		AudioInstance=this;
	}

	public void PlayBgm()
	{
		// GetInt returns 0 for a missing key, so music plays until a nonzero status is saved; mute
		// is cleared here because MuteBgm and MuteMusic set it.
		if(PlayerPrefs.GetInt ("MusicStatus")==0)
		{
			MainCameraAudioSource.mute = false;
			MainCameraAudioSource.clip =_AudiuoClip[0];
			MainCameraAudioSource.Play ();
		}
	}

	public void PlayGameMusic()
	{
		if(PlayerPrefs.GetInt ("MusicStatus")==0)
		{
			MainCameraAudioSource.mute = false;
			MainCameraAudioSource.clip =_AudiuoClip[1];
			MainCameraAudioSource.Play ();
		}
	}
	public void PlayHitSound()
	{

		if(PlayerPrefs.GetInt ("SoundStatus")==0)
		{
		   PlayerAudioSource.PlayOneShot (_PLayerAudioClip[0]);
		}
	}

	public void ReachOnTimeAudio()
	{
		if(PlayerPrefs.GetInt ("SoundStatus")==0)
		{
		  PlayerAudioSource.PlayOneShot (_PLayerAudioClip[1]);
		}
	}

	public void CountDownAudio()
	{
		if(PlayerPrefs.GetInt ("SoundStatus")==0)
		{
		 PlayerAudioSource.PlayOneShot (_PLayerAudioClip[2]);
		}
	}
	public void PlayYesAudio()
	{
		if(PlayerPrefs.GetInt ("SoundStatus")==0)
		{
		 // The integer Range excludes its upper bound, so this picks one of clips 3 through 8, and
		 // the array needs at least nine entries.
		 PlayerAudioSource.PlayOneShot (_PLayerAudioClip[Random.Range(3,9)]);
		}
	}

	public void PlayButtonClickSoundSound()
	{
		if(PlayerPrefs.GetInt ("SoundStatus")==0)
		{
			UIAudioSource.PlayOneShot (_UIAudioClip[0]);
		}
	}
	
	public void PlayCoinCollectionSound()
	{
		if(PlayerPrefs.GetInt ("SoundStatus")==0)
		{
			UIAudioSource.PlayOneShot (_UIAudioClip[1]);
		}
	}
	
	public void PlayCoinClimpseSound()
	{
		if(PlayerPrefs.GetInt ("SoundStatus")==0)
		{
			UIAudioSource.PlayOneShot (_UIAudioClip[2]);
		}
	}
	
	public void MuteBgm()
	{
		MainCameraAudioSource.mute= true;
	}

	public void MuteMusic()
	{
		MainCameraAudioSource.mute= true;
	}

	public void ReduceVolume()
	{
		MainCameraAudioSource.volume = 0.5f;
	}

	public void IncreaseVolume()
	{
		MainCameraAudioSource.volume = 1.0f;
	}
}
