/*
 * Whether a rewarded video is available, and how many coins it pays.
 */
namespace DiscoDave
{
	public struct RewardedVideosStats
	{
	    public bool VideoAvailable;
	    public int RewardedCoins;
	}
}
