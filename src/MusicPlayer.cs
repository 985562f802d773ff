/*
 * Plays named background music through the AudioSource on its own GameObject, and keeps the volume
 * and mute flag in PlayerPrefs so they last between sessions. Awake loads or seeds the saved
 * settings and builds a name list that runs parallel to the clip array. PlaySound searches that
 * list to pick a clip. Slow-down and pause calls only change pitch or playback, and mbSlowDown
 * remembers the slow-down state so GameResumed can restore the right pitch.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
	public AudioClip[] _BGMusicArray = new AudioClip[0];
	[HideInInspector]
	public string[] _ClipNames = new string[0];
	
	[HideInInspector]
	public float _Volume = 1f;
	
	/// <summary>
	/// Cached from the saved mute key. PlaySound reads this copy, while ToggleMusic reads the
	/// stored key.
	/// </summary>
	private bool mbMute;
	private string _StorageName = "BGVolume";
	private string _MuteName = "BGVolumeMute";
	private bool mbSlowDown;
	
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
			// An existing saved value wins over the Inspector default. With no key yet, the
			// default is written so later reads find one.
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
		
		// MUSIC ARRAY
		_ClipNames = new string[_BGMusicArray.Length];
		// Index i of _ClipNames matches index i of _BGMusicArray, and PlaySound relies on this
		// when it maps a found name back to a clip.
		for(int i=0;i<_BGMusicArray.Length;i++){
			_ClipNames[i] = _BGMusicArray[i].name;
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
	
	public void ToggleMusic()
	{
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

	//Play Music
	public void PlaySound(string fileName = "",float pVolume = 1f){
		if(_ClipNames.Length == 0){
			Debug.Log("Add Music Clip in Array First");
			return;
		}
		bool iFileAvailable = false;
		int iClipIndex = 0;
		// The loop does not stop at a match, so with duplicate names the last matching clip is
		// chosen.
		for(int i=0;i<_ClipNames.Length;i++){
			if(_ClipNames[i] == fileName){
				iFileAvailable = true;
				iClipIndex = i;
			}
		}
		if(iFileAvailable){
			GetComponent<AudioSource>().clip = _BGMusicArray[iClipIndex];
			// When muted, the clip is still assigned, so a later unmute through ToggleMusic plays
			// it.
			if(!mbMute){
				GetComponent<AudioSource>().volume = (pVolume * _Volume);
				GetComponent<AudioSource>().Play();
			}
		}
		else{	
			Debug.Log("Music Player : "+ fileName+" Clip is not Found");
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
			
		mbSlowDown = pState;
	}

	public void GamePaused()
	{
		GetComponent<AudioSource>().pitch = 1.0f;
	}
	
	public void GameResumed()
	{
		if(mbSlowDown)
			GetComponent<AudioSource>().pitch = 0.5f;
		else
			GetComponent<AudioSource>().pitch = 1.0f;
	}
}
