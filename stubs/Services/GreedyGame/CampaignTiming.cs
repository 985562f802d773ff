/*
 * Stand-in for the ad SDK's shared settings (the scripts import this namespace): how long the
 * stand-in's campaign download lasts, in seconds of game time.
 */
namespace GreedyGame.Commons.Utils
{
	public static class CampaignTiming
	{
		public const float DownloadSeconds = 2f;
	}
}
