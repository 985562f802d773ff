// Settings, sound, ads and scenery effects, and the rule that saved sound settings silence the game.
using System.Linq;
using GreedyGame.Runtime.Common;
using UnityEngine;
using Xunit;

public class SoundAdsTests : Play
{
	/// <summary>Runs the commands and joins every printout (each clears the sounds and requests it shows).</summary>
	static string All(params string[] commands) { return string.Concat(commands.Select(c => Do(c))); }

	/// <summary>
	/// First throws if no object has that name, so a missing scene object fails the test here
	/// rather than at a later assertion.
	/// </summary>
	static GameObject Named(string name) { return Host.Objects.First(g => g.name == name); }

	[Fact]
	public void SettingsSwitchSoundAndMusicAtOnceAndSaveThem()
	{
		ToHome();
		string shown = Do("tap SettingsButton");
		Assert.Contains("screen SettingScreen: BackButton, SoundOn, SoundOff, MusicOn, MusicOff", shown);
		Assert.Contains("requests: Show_Banner_Top_Ads", shown);
		// The camera's AudioSource is kept so its mute flag can be checked after each settings
		// tap.
		AudioSource music = Game._AudioHandler.MainCameraAudioSource;
		Do("tap MusicOff");
		Assert.True(music.mute);
		// The saved flags are inverted to what the labels suggest: 1 is stored for off and 0 for
		// on, as the assertions on both keys show.
		Assert.Equal(1, PlayerPrefs.GetInt("MusicStatus"));
		// The click for the SoundOff tap is still heard, because that tap's own sound plays before
		// the setting takes effect.
		Assert.Contains("sounds: ButtonClick", Do("tap SoundOff"));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundStatus"));
		shown = Do("tap MusicOn");
		// The trailing newline makes MenuMusic the last entry on the sounds line, so no
		// ButtonClick follows it while sound effects are still off.
		Assert.Contains("sounds: MenuMusic\n", shown);
		Assert.False(music.mute);
		Assert.Equal(0, PlayerPrefs.GetInt("MusicStatus"));
		Do("tap SoundOn");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundStatus"));
		shown = Do("back");
		Assert.Contains("screen HomeScreen", shown);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GameSoundsFollowSavedSettings(bool off)
	{
		// Settings are changed through the UI and the game is then booted again from the saved
		// prefs, so the silent run depends on the stored values, not on the live players.
		if (off)
		{
			ToHome();
			Do("tap SettingsButton", "tap SoundOff", "tap MusicOff");
			Start.Boot(PrefsPath);
		}
		// Both cases run the same sequence; when off, the printouts must lack the sounds line
		// entirely.
		string heard = All("wait 150", "tap Practice", "tap PlayButton", "wait 300");
		string[] sounds = { "MenuMusic", "ButtonClick", "ReachOnTime", "CountDown", "GameMusic" };
		if (off)
			Assert.DoesNotContain("sounds:", heard);
		else
			Assert.All(sounds, s => Assert.Contains(s, heard));
	}

	[Fact]
	public void SoundManagerPlaysNamedClipsKeepsVolumeAndMute()
	{
		// the loading scene has neither box
		SoundManagerImplementation sound = SoundManager.Instance;
		// These calls come before ToHome and are only required not to throw.
		sound.OnSlowDown(true);
		sound.GamePaused();
		sound.GameResumed();
		ToHome();
		// The instance is fetched again after reaching home, and its players are used from here
		// on.
		sound = SoundManager.Instance;
		sound.PlayBGMusic("GameMusic");
		sound.PlaySFX("Crash");
		// An unknown clip name records nothing, as the next assertion shows.
		sound.PlaySFX("Nothing");
		Assert.Equal(new[] { "GameMusic", "Crash" }, Host.Sounds);
		AudioSource music = sound.mBGMusicPlayer.GetComponent<AudioSource>();
		sound.OnSlowDown(true);
		Assert.Equal(0.5f, music.pitch);
		music.time = 12f;
		// Pausing resets the pitch to 1 and stops the music; resuming brings back the slowed pitch
		// of 0.5 and the position of 12 s.
		sound.GamePaused();
		Assert.Equal(1f, music.pitch);
		Assert.False(music.isPlaying);
		sound.GameResumed();
		Assert.Equal(0.5f, music.pitch);
		Assert.True(music.isPlaying);
		Assert.Equal(12f, music.time);
		sound.OnPause();
		Assert.False(music.isPlaying);
		sound.OnResume();
		Assert.True(music.isPlaying);

		// The volume is set before both players are toggled, so after the reboot the 0.4 volume
		// and both mute flags are read back together.
		sound.mBGMusicPlayer.Volume = 0.4f;
		sound.mBGMusicPlayer.ToggleMusic();
		sound.mSoundFXPlayer.ToggleSFX();
		Host.Sounds.Clear();
		sound.PlayBGMusic("MenuMusic");
		sound.PlaySFX("Crash");
		Assert.Empty(Host.Sounds);

		// Kept: the next start's players read them back.
		Start.Boot(PrefsPath);
		ToHome();
		sound = SoundManager.Instance;
		Assert.True(sound.mBGMusicPlayer.MuteStatus);
		Assert.True(sound.mSoundFXPlayer.MuteStatus);
		Assert.Equal(0.4f, sound.mBGMusicPlayer.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void AdTexturesBannersAndAdHeadsFollowTheScreens()
	{
		string shown = ToHome();
		// Initialize comes before the top banner request on the home screen.
		Assert.Contains("requests: Initialize, Show_Banner_Top_Ads", shown);
		GreedyGamesMaterialHandler[] slots = Object.FindObjectOfType<GreedyGameHandler>().GetComponentsInChildren<GreedyGamesMaterialHandler>();
		Assert.Equal(11, slots.Length);
		// All 11 ad slots start with a texture named after their own unit id.
		Assert.All(slots, s => Assert.Equal(s._strUnitId, s._MatObj.mainTexture.name));
		Assert.Equal("unit-1438", Named("BuildingLeft").GetComponent<Renderer>().sharedMaterial.mainTexture.name);

		shown = Do("tap PlayButton");
		Assert.Contains("requests: Show_Banner_Bottom_Ads", shown);
		// The floating ad head is not shown on the play tap; it appears only after the 300-tick
		// wait.
		Assert.DoesNotContain("ad heads:", shown);
		shown = Do("wait 300");
		Assert.Contains("ad heads: float-1448\n", shown);
		// Background full ads are off during play and switched on by pausing.
		Assert.Equal(eEXTERNAL_BackGround_FullAds.Deactivate, ExternalInterfaceHandler.Instance.ExternalBackGroundAds);

		shown = Do("tap PauseButton");
		Assert.Contains("ad heads: float-1449\n", shown);
		Assert.Equal(eEXTERNAL_BackGround_FullAds.Activate, ExternalInterfaceHandler.Instance.ExternalBackGroundAds);
		shown = Do("tap HomeButton");
		// Leaving a paused game requests a full-screen ad with argument 2 and then repeats the
		// home screen's requests.
		Assert.Contains("requests: Show_FullScreen_Ads 2, Initialize, Show_Banner_Top_Ads", shown);
		Assert.DoesNotContain("ad heads:", shown);
	}

	[Fact]
	public void SceneryScrollsTurnsFacesCameraAndCleansUp()
	{
		ToHome();
		Transform logo = Named("Logo(Clone)").transform;
		float turn = logo.eulerAngles.z;
		Do("wait 10");
		// The logo turns 20 degrees over 10 ticks; the modulo wraps the angle past 360, and the
		// check allows 2 decimal places.
		Assert.Equal((turn + 20) % 360, logo.eulerAngles.z, 2);

		RainRandomisationScript weather = Object.FindObjectOfType<RainRandomisationScript>();
		// Rain is active exactly when the cloud material uses the second cloud texture.
		Assert.Equal(weather._RainEffect.activeSelf, weather._CloudMat.mainTexture == weather._CloudTexture[1]);
		Camera cam = Camera.main;
		Assert.True(cam.GetComponent<ColorCorrectionEffect>().enabled && cam.GetComponent<FXMakerGrayscaleEffect>().enabled);
		Material sky = Named("Sky").GetComponent<Renderer>().material;
		// StartSmoke exists on the home screen and must be gone once the run is under way.
		Assert.Contains(Host.Objects, g => g.name == "StartSmoke");

		// A rainy run: the drops scroll, the splash hides itself after 0.5 s and comes back with the next rain.
		weather._RainEffect.SetActive(true);
		Do("tap PlayButton", "wait 300");
		Assert.True(sky.mainTextureOffset.x > 0.05f);
		Assert.True(Named("Drops").GetComponent<Renderer>().material.mainTextureOffset.y > 0.5f);
		Assert.DoesNotContain(Host.Objects, g => g.name == "StartSmoke");
		GameObject splash = Named("Splash");
		Assert.False(splash.activeSelf);
		weather._RainEffect.SetActive(false);
		// Turning rain off and on again re-enables the splash that hid itself.
		weather._RainEffect.SetActive(true);
		Assert.True(splash.activeSelf);
		// Every billboard ends up with exactly the camera's rotation.
		Assert.All(Host.Objects.Where(g => g.GetComponent<BillBoard>() != null), t => Assert.Equal(cam.transform.rotation, t.transform.rotation));
	}
}
