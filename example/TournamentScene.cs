// The tournament play scene (named by the tournament SDK stand-in): the play UI and the GameStateManager that
// loads the runner beside it.
using UnityEngine;
using UnityEngine.UI;

public static class TournamentScene
{
	public const string Name = UIStateManager.PlayScene;

	public static void Build()
	{
		Transform canvas = Make.Obj("Canvas").transform;
		GameUIManager ui = Make.Add<GameUIManager>("GameUIManager", canvas);
		Button board = Make.Button("Leaderboard", canvas, "Leaderboard");
		board.onClick.AddListener(ui.SelectLeaderboard);
		ui.LeaderboardButton = board.gameObject;
		Button back = Make.Button("Back", canvas, "Back");
		back.onClick.AddListener(ui.SelectBack);
		ui.BackButton = back.gameObject;
		ui.BackButton.SetActive(false);
		ui.BannerObject = Make.Obj("Banner", canvas);
		// The banner image stays outside Banner, which DisableStartUI hides at once; the runner hides it at GO.
		ui.BannerArea = Make.Add<RawImage>("RawImage", canvas);
		ui.TapToPlayObject = Make.UIText("TapToPlay", canvas, "Tap to play").gameObject;
		ui.GameIsRunningObject = Make.Obj("GameIsRunning", canvas);
		ui.EndGameObject = Make.Obj("EndGame", canvas);
		Make.Add<GameStateManager>("GameStateManager").uiManager = ui;
	}
}
