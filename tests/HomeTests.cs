// The runner's home screen and the tutorial.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins with a fresh boot from Play's constructor, so coins and the build type must be
/// set before ToHome builds the home screen.
/// </summary>
public class HomeTests : Play
{
	/// <summary>
	/// True while any live object still has the name Unity gives an instantiated copy of the Logo
	/// prefab.
	/// </summary>
	static bool LogoShown { get { return Host.Objects.Any(o => o.name == "Logo(Clone)"); } }

	/// <summary>
	/// The help button's x tells the two layouts apart: 0.22 with the leaderboard button, 0.066
	/// without it. First throws if no HelpButton exists.
	/// </summary>
	static float HelpX { get { return Host.Objects.First(o => o.name == "HelpButton").transform.position.x; } }

	[Fact]
	public void HomeShowsLogoCoinsBannerAndBackQuits()
	{
		// This is saved before the home screen is reached, so the screen reads 250 when it builds
		// its coin label.
		PlayerPrefs.SetInt("TotalGameCoins", 250);
		string shown = ToHome();
		Assert.Matches("screen HomeScreen: PlayButton, UpGradesButton, SettingsButton, .*HelpButton, LeaderBoardButton\n", shown);
		Assert.Contains("TotalCoins=\"250\"", shown);
		Assert.Contains("requests: Initialize, Show_Banner_Top_Ads", shown);
		Assert.True(LogoShown);
		Assert.Equal(0.22f, HelpX, 3);
		Assert.Contains("requests: ApplicationQuit", Do("back"));
		Assert.True(Host.Quit);
	}

	[Fact]
	public void CustomBuildHidesLeaderboardAndMovesHelp()
	{
		// The build type is set before the home screen is built, so the screen is laid out without
		// the leaderboard from the start.
		ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.Custom;
		string shown = ToHome();
		Assert.Matches("screen HomeScreen: .*HelpButton\n", shown);
		Assert.Equal(0.066f, HelpX, 3);
	}

	[Fact]
	public void LeaderboardAsksThePhoneForScoresAndKeepsTheLogo()
	{
		ToHome();
		string shown = Do("tap LeaderBoardButton");
		Assert.Contains("requests: Show_Score", shown);
		Assert.Contains("sounds: ButtonClick", shown);
		Assert.True(LogoShown);
	}

	[Fact]
	public void TutorialShowsFourImagesTwoSecondsApartThenRunner()
	{
		ToHome();
		Assert.Contains("requests: Show_Banner_Bottom_Ads", Do("tap HelpButton"));
		// The waits add up to frames 70, 90, 210, 330 and 450. The second image already shows at
		// frame 90, each later image comes 120 frames after the one before, and after the fourth
		// the runner's home screen returns.
		Assert.Contains("images: TutorialImage=Tutorial1", Do("wait 70"));
		Assert.Contains("images: TutorialImage=Tutorial2", Do("wait 20"));
		Assert.Contains("images: TutorialImage=Tutorial3", Do("wait 120"));
		Assert.Contains("images: TutorialImage=Tutorial4", Do("wait 120"));
		Assert.Contains("screen HomeScreen", Do("wait 120"));
	}

	[Fact]
	public void EscapeSkipsTutorial()
	{
		ToHome();
		Do("tap HelpButton");
		// Back during the tutorial reloads the Runner scene straight onto the home screen instead
		// of waiting for the images to finish.
		string shown = Do("back");
		Assert.Contains("scene: Runner", shown);
		Assert.Contains("screen HomeScreen", shown);
	}
}
