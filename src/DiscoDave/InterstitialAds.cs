using FENBENOR;
using FENBENOR.IAP;

namespace DiscoDave
{
    /// <summary>
    /// Shows an interstitial after every `skips` game overs that went without one, unless ad
    /// removal is owned (by the profile or the store).
    /// </summary>
    public class InterstitialAds
    {
        private IAds _ads;
        private Shop _shop;
        private PlayerProfile _playerProfile;
        private int _skips;
        private int _gameOversWithoutAd;

        public InterstitialAds(IAds ads, Shop shop, PlayerProfile playerProfile, int skips)
        {
            _ads = ads;
            _shop = shop;
            _playerProfile = playerProfile;
            _skips = skips;
        }

        /// <summary>
        /// Called once per game over. When no interstitial is ready, this game over counts as one
        /// without an ad.
        /// </summary>
        public void GameOver()
        {
            if (AdsRemoved())
            {
                return;
            }
            if (_gameOversWithoutAd < _skips || !_ads.HasInterstitial())
            {
                _gameOversWithoutAd++;
                return;
            }
            _gameOversWithoutAd = 0;
            _ads.ShowInterstitial();
        }

        private bool AdsRemoved()
        {
            var id = IAPs.AdRemoval.Id;
            return _playerProfile.HasBoughtProduct(id) || _shop.GetProduct(id).Owned;
        }
    }
}
