/*
 * Stand-in for the ad SDK's loading-screen base class (written from the game's calls). Init() starts
 * the campaign download on the ad manager; Update moves it on with game time, and when it is done or
 * cancelled the menu scene opens.
 */
using UnityEngine;
using GreedyGame.Runtime.Common;

public class GreedyCampaignLoader : MonoBehaviour
{
	const string NextScene = "IGLMenuScene";

	protected bool isSupported;
	protected GreedyAdManager ggAdManager;
	bool mDone;

	protected void Init()
	{
		ggAdManager = GreedyAdManager.Instance;
		ggAdManager.StartDownload();
		isSupported = true;
	}

	protected void Update()
	{
		if (ggAdManager == null || mDone)
			return;
		if (ggAdManager.Advance(Time.deltaTime))
		{
			mDone = true;
			Application.LoadLevel(NextScene);
		}
	}
}
