/*
 * Stand-in for the tournament SDK's data (written from the game's calls). LeaderboardDetail sits in
 * the global namespace because files importing only valteNia and files importing only SelmeZa both
 * name it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardDetail
{
	public string Id;

	public override string ToString()
	{
		return Id;
	}
}

namespace valteNia
{
	public enum CurrencyType { Coins, Cash }

	public class RankDetail
	{
		public int Score;
	}

	public delegate void RankDetailCallback(string errorString, RankDetail result, params object[] userParam);

	public static class LeaderboardListScript
	{
		// The banner is a blank placeholder texture named after the tournament.
		public static void SetBanner(RawImage image, LeaderboardDetail detail)
		{
			image.texture = new Texture2D(2, 2);
			image.texture.name = "Banner " + detail.Id;
		}
	}
}
