/*
 * Stand-in for the ad SDK's manager (written from the game's calls). The floating ad heads shown are
 * kept by unit id in AdHeads (the start prints them). AdUnitTextures answers each unit id with a
 * blank placeholder texture. The campaign "download" that GreedyCampaignLoader drives keeps its
 * state here: isNewCampaign, progress (0 to 100) and cancelDownload().
 */
using System.Collections.Generic;
using GreedyGame.Commons.Utils;
using GreedyGame.UnityAssets;

namespace GreedyGame.Runtime.Common
{
	public class GreedyAdManager
	{
		static GreedyAdManager sInstance;

		public static GreedyAdManager Instance
		{
			get
			{
				if (sInstance == null)
					sInstance = new GreedyAdManager();
				return sInstance;
			}
		}

		public static readonly AdTextureSet AdUnitTextures = new AdTextureSet();

		public List<string> AdHeads = new List<string>();
		public bool isNewCampaign;
		public float progress;
		bool mCancelled;

		public void FetchAdHead(string unitId)
		{
			if (!AdHeads.Contains(unitId))
				AdHeads.Add(unitId);
		}

		public void RemoveAllAdHead()
		{
			AdHeads.Clear();
		}

		public void cancelDownload()
		{
			mCancelled = true;
		}

		internal void StartDownload()
		{
			isNewCampaign = true;
			progress = 0;
			mCancelled = false;
		}

		// Moves the download on by dt seconds of game time; true once it is done or cancelled.
		internal bool Advance(float dt)
		{
			progress = System.Math.Min(100f, progress + 100f * dt / CampaignTiming.DownloadSeconds);
			return mCancelled || progress >= 100f;
		}
	}
}
