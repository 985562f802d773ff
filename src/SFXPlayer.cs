/*
 * Plays named one-shot sound effects through the AudioSource on its own GameObject. Volume and
 * mute are kept in PlayerPrefs the same way as for music, but under separate keys. Awake restores
 * or seeds the settings and builds a name list parallel to _SFXArray. PlaySound matches a name
 * against that list and fires PlayOneShot, so several effects can overlap on one source. Pitch is
 * halved while slowed down.
 */
using UnityEngine;
using System.Collections.Generic;

public class SFXPlayer : MonoBehaviour
{

	public AudioClip[] _SFXArray = new AudioClip[0];
	
	[HideInInspector]
	public string[] _ClipNames = new string[0];
	
	[HideInInspector]
	public float _Volume = 1f;
	
	private bool mbMute;
	private string _StorageName = "SFXVolume";
	private string _MuteName = "SFXVolumeMute";
	/// <summary>
	/// Each source's playback position, recorded by GamePaused and written back by GameResumed.
	/// </summary>
	private Dictionary<AudioSource, float> mSourceTimes = new Dictionary<AudioSource, float>();
	
	public bool MuteStatus{
		get{
			return mbMute;
		}
	}
	
	void  Awake()
	{
		Init();
	}

	void Init()
	{
		//VOLUME
		if(_StorageName != string.Empty){
			// A saved volume overrides the Inspector value. With no key yet, the current value is
			// saved.
			if(PlayerPrefs.HasKey(_StorageName)){
				_Volume = PlayerPrefs.GetFloat(_StorageName );
			}
			else{
				PlayerPrefs.SetFloat(_StorageName, _Volume);
			}
		}
		
		//MUTE
		mbMute = false;
		if(_MuteName != string.Empty){
			if(PlayerPrefs.HasKey(_MuteName)){
				mbMute = (PlayerPrefs.GetInt(_MuteName) == 1)?true:false;
			}
			else{
				PlayerPrefs.SetInt(_MuteName, (mbMute==true)?1:0);
			}
		}
		GetComponent<AudioSource>().volume = _Volume;
		
		// SFX ARRAY
		_ClipNames = new string[_SFXArray.Length];
		for(int i=0;i<_SFXArray.Length;i++){
			_ClipNames[i] = _SFXArray[i].name;
		}
	}

	public float Volume{
		get{
			return _Volume;
		}
		set{
			_Volume = value;
			GetComponent<AudioSource>().volume = _Volume;
			PlayerPrefs.SetFloat(_StorageName, _Volume);
		}
	}

	public void ToggleSFX()
	{
		// The new mute state is the opposite of the stored key, so a key reading 0, which is also
		// what a missing key returns, toggles to muted.
		mbMute =  (PlayerPrefs.GetInt(_MuteName) == 1)?false:true;
		PlayerPrefs.SetInt(_MuteName, (mbMute==true)?1:0);
		
		if(mbMute)
		{
			GetComponent<AudioSource>().Pause();
		}
		else
		{
			GetComponent<AudioSource>().Play();
		}
	}

	//Play SFX
	public void PlaySound(string fileName = "", float pVolume = 1f)
	{
		if(_ClipNames.Length == 0)
		{
			Debug.Log("Add SFX Clip in Array First");
			return;
		}
		bool iFileAvailable = false;
		int iClipIndex = 0;
		for(int i=0;i<_ClipNames.Length;i++)
		{
			if(_ClipNames[i] == fileName)
			{
				iFileAvailable = true;
				iClipIndex = i;
			}
		}
		
		if(iFileAvailable)
		{
			if(!mbMute){
					// The effective volume is the per-call scale times the saved volume, e.g. 0.5
					// × 0.8 = 0.4. Calls made while muted are dropped, not queued.
					GetComponent<AudioSource>().PlayOneShot(_SFXArray[iClipIndex],(pVolume * _Volume));
			}
		}
		else
		{	
			Debug.Log("SFXPlayer :"+ fileName+" Clip is not Found");
		}
	}
	public void Pause(){
		GetComponent<AudioSource>().Pause();
	}
	public void Resume(){
		GetComponent<AudioSource>().Play();
	}
	public void Stop(){
		GetComponent<AudioSource>().Stop();
	}
	public void OnSlowDown(bool pState = true)
	{
		if(pState)
			GetComponent<AudioSource>().pitch = 0.5f;
		else
			GetComponent<AudioSource>().pitch = 1.0f;
	}

	public void GamePaused()
	{
		AudioSource[] a = (AudioSource[])GameObject.FindObjectsOfType(typeof(AudioSource));
		foreach(AudioSource source in a)
		{
			mSourceTimes[source] = source.time;
			source.Stop();
		}
	}
	
	public void GameResumed()
	{
		AudioSource[] a = (AudioSource[])GameObject.FindObjectsOfType(typeof(AudioSource));
		foreach(AudioSource source in a)
		{
			source.Play();
			source.time = mSourceTimes.ContainsKey(source) ? mSourceTimes[source] : 0;
		}
	}
}
