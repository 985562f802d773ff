/*
 * Stand-in for the tournament SDK's menu sound player (written from the game's calls). It sits on an
 * object with an AudioSource holding the click clip; the click is muted while the saved sound state
 * is off, and ChangeSoundState switches that state.
 */
using UnityEngine;

public class MenuSoundManager : MonoBehaviour
{
	public static MenuSoundManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void PlayMenuClick()
	{
		AudioSource source = GetComponent<AudioSource>();
		source.mute = MenuPrefsSaveManager.soundEnabled != 1;
		source.Play();
	}

	public void ChangeSoundState()
	{
		MenuPrefsSaveManager.soundEnabled = MenuPrefsSaveManager.soundEnabled == 1 ? 0 : 1;
	}
}
