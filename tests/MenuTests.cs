// Loading, the main menu, avatar, currency, credits, help and the expired window, and the menu's sound setting.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts at the loading scene of a fresh boot. "wait 150" is enough frames for loading
/// to end by itself and open the main menu.
/// </summary>
public class MenuTests : Play
{
	/// <summary>
	/// The value is parsed with the invariant culture, so "0.5" reads the same on any machine
	/// locale. If the printout has no slider, the group is empty and float.Parse throws.
	/// </summary>
	static float Slider(string shown)
	{
		return float.Parse(Regex.Match(shown, @"ProgressSlider=([\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
	}

	[Fact]
	public void LoadingSliderFollowsDownloadAndSkipOpensMenu()
	{
		// The first reading after 30 frames must be mid-range and the second, 30 frames later,
		// higher, while the scene is still Loading.
		float first = Slider(Do("wait 30"));
		string shown = Do("wait 30");
		Assert.Contains("scene: Loading", shown);
		Assert.InRange(first, 0.1f, 0.9f);
		Assert.True(Slider(shown) > first);
		Assert.Contains("scene: IGLMenuScene (page MainMenu", Do("tap Skip"));
	}

	[Fact]
	public void MainMenuLabelsMoreGamesPracticeAndBack()
	{
		string shown = Do("wait 150");
		Assert.Contains("CashTournamentsText=\"Tournaments\"", shown);
		shown = Do("tap MoreGames");
		Assert.Contains("opened: https://example.com/more-games", shown);
		Assert.Contains("sounds: MenuClick", shown);
		shown = Do("tap Practice");
		Assert.Contains("scene: Runner", shown);
		Assert.Contains("screen HomeScreen", shown);
		// Practice leaves the tournament flow, so the tournament flag is off and no state manager
		// exists.
		Assert.False(GameManager._IsIGLRunning);
		Assert.True(UIStateManager.Manager == null);
	}

	[Fact]
	public void BackOnMainMenuQuits()
	{
		Assert.Contains("requests: ApplicationQuit", Do("wait 150", "back"));
		Assert.True(Host.Quit);
	}

	[Fact]
	public void SoundButtonSwitchesSavedSettingAndSprite()
	{
		Assert.Contains("Sound=SoundOn", Do("wait 150"));
		Assert.Contains("Sound=SoundOff", Do("tap Sound"));
		// Rebooting on the same prefs file stands for a restart, and the sound setting must
		// survive it.
		Start.Boot(PrefsPath);
		Assert.Contains("Sound=SoundOff", Do("wait 150"));
		Assert.Contains("Sound=SoundOn", Do("tap Sound"));
	}

	[Fact]
	public void CurrencyNeedsSignInThenTogglesBackAndNext()
	{
		// The tournament button needs a sign-in first, but tapping it already sets the tournament
		// flag.
		Assert.Contains("(page LoginPage", Do("wait 150", "tap CashTournaments"));
		Assert.True(GameManager._IsIGLRunning);
		Assert.Contains("(page CurrencyPage, currency Coins)", Do("tap SignIn"));
		Assert.Contains("(page CurrencyPage, currency Cash)", Do("tap Cash"));
		// Back keeps the chosen currency. Tapping the button again skips the login page because
		// the sign-in holds.
		Assert.Contains("(page MainMenu, currency Cash)", Do("tap Back"));
		Assert.Contains("(page CurrencyPage", Do("tap CashTournaments"));
		Assert.Contains("(page AvatarPage", Do("tap Next"));
	}

	[Fact]
	public void AvatarChoiceIsHighlightedAnimatedSavedAndRestored()
	{
		// Fish is the default avatar: the other two buttons are dimmed and their models stopped.
		string shown = Do("wait 150", "tap CashTournaments", "tap SignIn", "tap Next");
		Assert.Contains("buttons: Fish, SwordFish (dim), Tortoise (dim)", shown);
		Assert.Contains("stopped: SwordFishModel, TortoiseModel", shown);
		shown = Do("tap Tortoise");
		Assert.Contains("buttons: Fish (dim), SwordFish (dim), Tortoise,", shown);
		Assert.Contains("stopped: FishModel, SwordFishModel", shown);
		Assert.Contains("sounds: MenuClick", shown);
		// Tortoise is saved as 2, its place in the order Fish, SwordFish, Tortoise.
		Assert.Equal(2, PlayerPrefs.GetInt("AvatarType"));
		Assert.Contains("(page MainMenu", Do("tap Back"));
		Start.Boot(PrefsPath);
		// After the reboot no SignIn tap is needed: the currency page opens at once and Next
		// reaches the avatar page with the saved choice.
		shown = Do("wait 150", "tap CashTournaments", "tap Next");
		Assert.Contains("Tortoise,", shown);
		Assert.Contains("stopped: FishModel, SwordFishModel", shown);
		Assert.Contains("(page TournamentPage", Do("tap Next"));
	}

	[Fact]
	public void CreditsAndHelpGoBackToMainMenu()
	{
		Assert.Contains("(page CreditsPage", Do("wait 150", "tap Credits"));
		string shown = Do("tap Back");
		Assert.Contains("(page MainMenu", shown);
		Assert.Contains("sounds: MenuClick", shown);
		Assert.Contains("(page HelpPage", Do("tap Help"));
		shown = Do("tap Back");
		Assert.Contains("(page MainMenu", shown);
		Assert.Contains("sounds: MenuClick", shown);
	}

	[Fact]
	public void ExpiredWindowOpensAtEachPlayOfASpentTournamentAndOkClosesIt()
	{
		Do("wait 150", "tap CashTournaments", "tap SignIn", "tap Next", "tap Next");
		// Three saved scores under this player's key for today's daily tournament 0 make it spent,
		// so Play opens the expired window.
		PlayerPrefs.SetString("IGL_Scores_" + UIStateManager.Manager.PlayerId + "_0_Daily-" + DateTime.Now.ToString("yyyy-MM-dd"), "40,50,60");
		// This runs twice to show that the window opens again at every Play after OK has closed
		// it.
		for (int i = 0; i < 2; i++)
		{
			Assert.Contains("buttons: Play, Back, OK", Do("tap Play"));
			// The line ends right after Back, which shows that OK has left the button list.
			Assert.Contains("buttons: Play, Back\n", Do("tap OK"));
		}
	}
}
