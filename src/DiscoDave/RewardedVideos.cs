/*
 * Reports whether a rewarded video can be offered and how many coins it grants. An offer needs
 * both a rewarded video reported by the ads service and the AvailableThisTurn flag, which starts
 * true and can be changed by callers.
 */
namespace DiscoDave
{
    public class RewardedVideos
    {
        private FENBENOR.IAds _ads;
        private PlayerProfile _playerProfile;
        private int _rewardedCoins;

        public RewardedVideos(FENBENOR.IAds ads, PlayerProfile playerProfile, int rewardedCoins) {
            _ads = ads;
            _playerProfile = playerProfile;
            _rewardedCoins = rewardedCoins;
            AvailableThisTurn = true;
        }

        public bool AvailableThisTurn { get; set; }

        public RewardedVideosStats Stats() {
            var stats = new RewardedVideosStats();
            stats.VideoAvailable = _ads.HasRewardedVideo() && AvailableThisTurn;
            stats.RewardedCoins = _rewardedCoins;
            return stats;
        }

        public RewardedVideosStats Consume() {
            return Stats();
        }
    }
}
