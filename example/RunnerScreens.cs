// The scene "Runner", its screens: the main and popup screen managers with their screen prefabs (named buttons
// as the screens compare them, texts), and the shop, level-map and level-intro sub-screen managers.
using System.Collections.Generic;
using UnityEngine;
using M = Make;

public static partial class RunnerScene
{
	/// <summary>
	/// Adds a GUIText child named name under the screen's object, empty unless a text is given.
	/// </summary>
	static GUIText Text(Component screen, string name, string text = "") { return M.Text(name, screen.transform, text); }

	/// <summary>
	/// Makes a GUIItemImage object under parent with a GUITexture whose texture may stay null;
	/// callers wanting the GUIItemImage fetch it back with GetComponent.
	/// </summary>
	static GameObject Image(Transform parent, string name, Texture texture = null)
	{
		GUIItemImage image = M.Item<GUIItemImage>(name, parent);
		image.gameObject.AddComponent<GUITexture>().texture = texture;
		return image.gameObject;
	}

	/// <summary>
	/// Makes a ScreenManager object whose _Screens list holds each given screen's object, in
	/// argument order.
	/// </summary>
	static GameObject Manager(string name, params Component[] screens)
	{
		ScreenManager m = M.Add<ScreenManager>(name);
		foreach (Component s in screens) m._Screens.Add(s.gameObject);
		return m.gameObject;
	}

	/// <summary>
	/// Builds each screen through Make.Screen, which prefabs an object with its manager and one
	/// GUIItemButton child per listed name, then fills the manager's fields. Sub-screens are
	/// grouped into their own ScreenManagers, and last the main and popup ScreenManagers go to the
	/// game manager.
	/// </summary>
	static void BuildScreens(GameManager gm)
	{
		// The button names listed here are the ones M.Get looks up below; a name that differs
		// leaves the field null, since Get returns null when no child matches.
		HomeScreenHandler home = M.Screen<HomeScreenHandler>("HomeScreen", "PlayButton", "UpGradesButton", "SettingsButton", "LevelsButton", "HelpButton", "LeaderBoardButton");
		GameObject logo = M.Prefab(Shape("Logo", null, Vector3.zero));
		logo.AddComponent<rotateLogoHandler>();
		home._Logo = logo;
		home.pos = new Vector3(0, 9, 15);
		home.TotalCoinsText = Text(home, "TotalCoins");
		home._LeaderBoard = M.Get<GUIItemButton>(home, "LeaderBoardButton");
		home._HelpButton = M.Get<GUIItemButton>(home, "HelpButton");
		home._HelpButton.gameObject.AddComponent<MenuItemEntryAnim>();

		GamePlayScreenHandler play = M.Screen<GamePlayScreenHandler>("GamePlayScreen", "PauseButton");
		// The pause field holds the button's GameObject, not the GUIItemButton.
		play._PauseButton = M.Get<GUIItemButton>(play, "PauseButton").gameObject;
		play._DistanceText = Text(play, "Distance");
		play._TotalCoinsText = Text(play, "Coins");
		play._BestScoreBg = Image(play.transform, "BestScoreBg");
		play._BestScoreText = Text(play, "BestScore");
		// The progress bar and its marker are GUIItemImages on the gameplay screen; the scales
		// make the bar a thin tall strip (x 0.02, y 0.6) and the marker small.
		ProjectionHandler progress = play.gameObject.AddComponent<ProjectionHandler>();
		progress._DistanceBG = Image(play.transform, "ProgressBar").GetComponent<GUIItemImage>();
		progress._DistanceBG.transform.localScale = new Vector3(0.02f, 0.6f, 1);
		progress._CharecterIndigator = Image(play.transform, "ProgressMarker").GetComponent<GUIItemImage>();
		progress._CharecterIndigator.transform.localScale = new Vector3(0.03f, 0.04f, 1);

		GameOverScreenHandler over = M.Screen<GameOverScreenHandler>("GameOverScreen", "RetryButton", "HomeButton");
		over._score = Text(over, "Score");
		over._Best = Text(over, "Best");
		// The loading object starts inactive under the game-over screen.
		over._LoadingScreen = M.Obj("Loading", over.transform);
		over._LoadingScreen.SetActive(false);

		LevelCompletedGUIItemsManager done = M.Screen<LevelCompletedGUIItemsManager>("LevelCompletedScreen", "RetryButton", "HomeButton", "NextButton");
		done._Stars = new[] { M.Tex("Stars1"), M.Tex("Stars2"), M.Tex("Stars3") };
		done._StarsImage = Image(done.transform, "Stars").GetComponent<GUIItemImage>();
		done._score = Text(done, "Score");
		done._Best = Text(done, "Best");

		// The shop and its tabs' sub-screens.
		PowerUpSubScrenManager upgrades = M.Screen<PowerUpSubScrenManager>("PowerUpsSubScreen", "Bike_normal", "Auto_normal",
			"Car_button_normal", "SuperHero_button_normal", "Magnet_button_normal", "Radio_button_normal");
		string[] kinds = { "Bike", "Auto", "Car", "SuperHero", "Magnet", "Radio" };
		GameObject[][] levels = new GameObject[6][];
		upgrades._text = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Child i is the i-th button name given to Make.Screen, because Screen adds the
			// buttons first and in order: child 0, Bike_normal, pairs with kinds[0], Bike.
			// Reordering either list, or adding children to the screen before this loop, breaks
			// the pairing.
			Transform button = upgrades.transform.GetChild(i);
			levels[i] = new GameObject[6];
			// Six level pictures per button, Upgrade0 to Upgrade5, named for example AutoLevel3.
			for (int j = 0; j < 6; j++)
			{
				levels[i][j] = M.Obj(kinds[i] + "Level" + j, button, typeof(GUITexture));
				levels[i][j].GetComponent<GUITexture>().texture = M.Tex("Upgrade" + j);
			}
			// Each button also gets a price TextMesh reading 100; _text keeps its object, in the
			// order of kinds.
			upgrades._text[i] = M.Mesh(kinds[i] + "Price", button, "100").gameObject;
		}
		// levels[i] follows kinds[i], so these six assignments must keep that order.
		upgrades.BikePowerUp = levels[0];
		upgrades.AutoPowerUp = levels[1];
		upgrades.CarPowerUp = levels[2];
		upgrades.SuperHeroPowerUp = levels[3];
		upgrades.MagnetPowerUp = levels[4];
		upgrades.RadioPowerUp = levels[5];
		CoinsSubScreenManager packs = M.Screen<CoinsSubScreenManager>("CoinsSubScreen", "5000coins_button_normal",
			"10000coins_button_normal", "25000coins_button_normal", "50000coins_button_normal");
		// Four price TextMeshes, one per coin pack button.
		packs._TextMesh1 = M.Mesh("Price1", packs.transform, "$0.99");
		packs._TextMesh2 = M.Mesh("Price2", packs.transform, "$1.99");
		packs._TextMesh3 = M.Mesh("Price3", packs.transform, "$4.99");
		packs._TextMesh4 = M.Mesh("Price4", packs.transform, "$9.99");
		packs.adsRemoveText = Text(packs, "AdsRemoveText", "Any pack removes the ads").gameObject;
		EarnCoinsSubScreen earn = M.Screen<EarnCoinsSubScreen>("EarnCoinsSubScreen", "WatchVideoButton", "ShareFaceBookButton", "ShareTwitterButton");
		ShopScreenHandler shop = M.Screen<ShopScreenHandler>("ShopScreen", "BackButton", "PowerUpTab", "CoinsTab", "EarnTab");
		shop.TotalCoinsText = Text(shop, "TotalCoins");
		// The shop keeps the prefab returned for a manager of its three sub-screens, power-ups
		// first.
		shop._ShopSubScreenManager = M.Prefab(Manager("ShopSubScreenManager", upgrades, packs, earn));

		SettingScreenHandler settings = M.Screen<SettingScreenHandler>("SettingScreen", "BackButton", "SoundOn", "SoundOff", "MusicOn", "MusicOff");

		// The level map: items Level1..Level15 with their disabled stars (hidden for the stars won),
		// and the level intro that picking one opens.
		LevelSelectionGUIItemsmanager intro = M.Screen<LevelSelectionGUIItemsmanager>("LevelsSelectionScreen", "PlayButton", "UpGradesButton", "SettingsButton", "BackButton");
		intro._LevelNoText = Text(intro, "LevelNo");
		// No button names are passed, so the level map starts with no GUIItemButtons; the level
		// items are added below.
		ScrollableLevel map = M.Screen<ScrollableLevel>("ScrollableObjects");
		map.LevelIntroSubScreen = M.Prefab(Manager("LevelIntroSubScreenManager", intro));
		// One texture is shared by all 45 disabled stars.
		Texture starOff = M.Tex("StarOff");
		// Items are numbered from 1, so the names run Level1 to Level15.
		for (int i = 1; i <= 15; i++)
		{
			Transform item = M.Item<GUIItemButton>("Level" + i, map.transform).transform;
			LevelStarsHandler stars = item.gameObject.AddComponent<LevelStarsHandler>();
			stars.DisabledStars = new GameObject[3];
			for (int j = 0; j < 3; j++)
			{
				// Star names join the level and star numbers, so item 3's second star is L3Star2.
				stars.DisabledStars[j] = M.Obj("L" + i + "Star" + (j + 1), item, typeof(GUITexture));
				stars.DisabledStars[j].GetComponent<GUITexture>().texture = starOff;
			}
		}
		LevelScreenHandler levelScreen = M.Screen<LevelScreenHandler>("LevelScreen", "BackButton", "Settings_Button", "UpGrades_Button");
		levelScreen._LevelSubScreenManager = M.Prefab(Manager("LevelSubScreenManager", map));

		PauseScreenGUIItemsManager pause = M.Screen<PauseScreenGUIItemsManager>("PauseScreen", "ResumButton", "RetryButton", "HomeButton");
		ReviveScreenGUIItemsMaager revive = M.Screen<ReviveScreenGUIItemsMaager>("ReviveScreen", "YesButton", "NoButton");
		revive._CountDownTxt = Text(revive, "CountDown");
		revive._coinsText = Text(revive, "Price");
		revive._TotalCoinsText = Text(revive, "TotalCoins", "Coins:");

		// The main manager takes seven screens and the popup manager two; GetComponent fetches the
		// ScreenManager back from the object Manager returns.
		gm._MainScreenManger = Manager("_MainScreenManger", home, play, over, done, shop, settings, levelScreen).GetComponent<ScreenManager>();
		gm._PopUpScreenManager = Manager("_PopUpScreenManager", pause, revive).GetComponent<ScreenManager>();
	}
}
