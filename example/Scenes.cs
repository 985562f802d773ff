// Registers every scene builder with the engine stand-in.
using UnityEngine;

public static class Scenes
{
	public static void RegisterAll()
	{
		Host.RegisterScene("Loading", LoadingScene.Build);
		Host.RegisterScene("IGLMenuScene", MenuScene.Build);
		Host.RegisterScene(TournamentScene.Name, TournamentScene.Build);
		Host.RegisterScene("Runner", RunnerScene.Build);
		Host.RegisterScene("TutorialScene", TutorialScene.Build);
	}
}
