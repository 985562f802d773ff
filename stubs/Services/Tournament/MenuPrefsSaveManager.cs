/*
 * Stand-in for the tournament SDK's saved menu settings (written from the game's calls): the menu
 * sound state (1 on, 0 off), kept in PlayerPrefs, on by default.
 */
using UnityEngine;

public static class MenuPrefsSaveManager
{
	public static int soundEnabled
	{
		get { return PlayerPrefs.GetInt("IGL_SoundEnabled", 1); }
		set
		{
			PlayerPrefs.SetInt("IGL_SoundEnabled", value);
			PlayerPrefs.Save();
		}
	}
}
