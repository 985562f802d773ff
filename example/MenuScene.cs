// The scene "IGLMenuScene": the tournament SDK's menu manager and its pages, the main menu, avatar, currency,
// credits, help, the expired window's template and the background.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using valteNia;

public static class MenuScene
{
	/// <summary>
	/// Builds the menu in a fixed order: the camera, the UIStateManager that most buttons call
	/// into, the sound object, then every page under one Canvas, wiring each onClick as it goes.
	/// The page list is assigned last, once all eight listed pages exist.
	/// </summary>
	public static void Build()
	{
		Make.Add<Camera>("Main Camera").tag = "MainCamera";
		UIStateManager ui = Make.Add<UIStateManager>("UIStateManager");
		// One object carries both an AudioSource and a MenuSoundManager; the click clip goes on
		// the AudioSource.
		Make.Obj("MenuSoundManager", null, typeof(AudioSource), typeof(MenuSoundManager)).GetComponent<AudioSource>().clip = Make.Clip("MenuClick");
		Transform canvas = Make.Obj("Canvas").transform;

		BackgroundScript bg = Make.Add<BackgroundScript>("Background", canvas);
		// bg.Background holds the child image object, not the BackgroundScript's own object.
		bg.Background = Make.Add<Image>("BackgroundImage", bg.transform).gameObject;
		bg.Background.GetComponent<Image>().sprite = Make.Sprite("MenuBackground");

		MainMenu main = Make.Add<MainMenu>("MainMenu", canvas);
		Make.Button("Practice", main.transform, "Practice").onClick.AddListener(main.SelectPractice);
		// An empty label still makes a child Text object (only a null label skips it), and its
		// text stays empty.
		main.CashTournamentsButton = Make.Button("CashTournaments", main.transform, "");
		main.CashTournamentsButton.onClick.AddListener(main.SelectCashTournament);
		Make.Button("MoreGames", main.transform, "More Games").onClick.AddListener(main.SelectMoreGames);
		// No label argument, so this button gets no Text child.
		Button sound = Make.Button("Sound", main.transform);
		sound.onClick.AddListener(main.ChangeSoundState);
		// Index 0 is the on sprite and index 1 the off sprite; soundButtonImage holds just the
		// sound button's image.
		main.soundSprites = new[] { Make.Sprite("SoundOn"), Make.Sprite("SoundOff") };
		main.soundButtonImage = new[] { sound.image };
		// The page names in these two lambdas match the object names given to the credits and help
		// pages below.
		Make.Button("Credits", main.transform, "Credits").onClick.AddListener(() => ui.SwapToPage("CreditsPage"));
		Make.Button("Help", main.transform, "Help").onClick.AddListener(() => ui.SwapToPage("HelpPage"));

		GameObject login = Page("LoginPage", canvas, "Sign in to play tournaments");
		Make.Button("SignIn", login.transform, "Sign In").onClick.AddListener(ui.SignIn);

		CurrencySelectorScript cur = Make.Add<CurrencySelectorScript>("CurrencyPage", canvas);
		Make.UIText("Title", cur.transform, "Choose a currency");
		// One button per CurrencyType value, named and labelled by the value's name.
		foreach (CurrencyType c in Enum.GetValues(typeof(CurrencyType)))
		{
			// Declared inside the loop, so each lambda captures its own number: the value whose
			// int is 2 makes its button call SelectCurrencyToggle(2).
			int i = (int)c;
			Make.Button(c.ToString(), cur.transform, c.ToString()).onClick.AddListener(() => cur.SelectCurrencyToggle(i));
		}
		Make.Button("Back", cur.transform, "Back").onClick.AddListener(cur.SelectBack);
		Make.Button("Next", cur.transform, "Next").onClick.AddListener(cur.SelectNext);

		AvatarSelectionScript av = Make.Add<AvatarSelectionScript>("AvatarPage", canvas);
		Make.UIText("Title", av.transform, "Choose your avatar");
		// The three buttons are stored on the script before their listeners are added; each model
		// Animator sits on its own child object.
		av.Fish = Make.Button("Fish", av.transform, "Fish");
		av.SwordFish = Make.Button("SwordFish", av.transform, "SwordFish");
		av.Tortoise = Make.Button("Tortoise", av.transform, "Tortoise");
		av.Fish.onClick.AddListener(av.SelectFish);
		av.SwordFish.onClick.AddListener(av.SelectSwordFish);
		av.Tortoise.onClick.AddListener(av.SelectTortoise);
		av.anim_Fish = Make.Add<Animator>("FishModel", av.transform);
		av.anim_SwordFish = Make.Add<Animator>("SwordFishModel", av.transform);
		av.anim_Tortoise = Make.Add<Animator>("TortoiseModel", av.transform);
		Make.Button("Back", av.transform, "Back").onClick.AddListener(av.SelectBack);
		Make.Button("Next", av.transform, "Next").onClick.AddListener(av.SelectNext);

		// A null title gives this page no Title text; its only text is the one the UIStateManager
		// holds.
		GameObject tour = Page("TournamentPage", canvas, null);
		ui._TournamentText = Make.UIText("Tournament", tour.transform);
		Make.Button("Play", tour.transform, "Play").onClick.AddListener(ui.PlayTournament);
		Make.Button("Back", tour.transform, "Back").onClick.AddListener(ui.SwapToMainMenu);

		GameObject board = Page("LeaderboardListPage", canvas, null);
		ui._LeaderboardText = Make.UIText("Leaderboard", board.transform);
		Make.Button("Back", board.transform, "Back").onClick.AddListener(ui.SwapToMainMenu);

		CreditsScript credits = Make.Add<CreditsScript>("CreditsPage", canvas);
		Make.UIText("Title", credits.transform, "Credits");
		Make.Button("Back", credits.transform, "Back").onClick.AddListener(credits.SelectBack);

		HelpScript help = Make.Add<HelpScript>("HelpPage", canvas);
		Make.UIText("Title", help.transform, "Swipe left or right to change lane, up to jump, down to slide");
		Make.Button("Back", help.transform, "Back").onClick.AddListener(help.SelectBack);

		ExpiredWindowScript ex = Make.Add<ExpiredWindowScript>("ExpiredWindow", canvas);
		ex.ExpiredWindowCanvas = ex.gameObject;
		Make.UIText("Title", ex.transform, "Today's tournament is already played");
		Make.Button("OK", ex.transform, "OK").onClick.AddListener(ex.SelectOk);
		// The UIStateManager keeps whatever Make.Prefab returns for this window, and the window
		// stays out of the page list below.
		ui._ExpiredWindow = Make.Prefab(ex.gameObject);

		ui._Pages = new List<GameObject> { main.gameObject, login, cur.gameObject, av.gameObject, tour, board,
			credits.gameObject, help.gameObject };
	}

	/// <summary>
	/// Makes an empty named object under the canvas, plus a Title text child unless title is null.
	/// </summary>
	static GameObject Page(string name, Transform canvas, string title)
	{
		GameObject page = Make.Obj(name, canvas);
		if (title != null) Make.UIText("Title", page.transform, title);
		return page;
	}
}
