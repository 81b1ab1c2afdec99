using Atlas;
using FENBENOR;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    /// <summary>
    /// Shown after a run: last score, highscore and coins, and what the player can do next. Each
    /// offer is a child object shown only while it applies; the offers follow the profile every
    /// frame, so they are current again when a pop-up over this screen closes.
    /// </summary>
    public class GameOverScreen : MonoBehaviour, IScreen
    {
        [SerializeField]
        Text _score;

        [SerializeField]
        Text _highscore;

        [SerializeField]
        Text _coins;

        [SerializeField]
        Button _giftButton;

        /// <summary>
        /// Shown instead of the gift button while the gift is not ready.
        /// </summary>
        [SerializeField]
        Text _giftTimeLeft;

        [SerializeField]
        Button _videoButton;

        [SerializeField]
        Button _unlockButton;

        /// <summary>
        /// Shown instead of the unlock button while the coins do not reach the price.
        /// </summary>
        [SerializeField]
        Text _coinsToUnlock;

        [SerializeField]
        Button _rateUsButton;

        [SerializeField]
        Button _cheatsButton;

        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        PlayerProfile _playerProfile;

        [Dependency]
        FreeGifter _freeGifter;

        [Dependency]
        RewardedVideos _rewardedVideos;

        [Dependency]
        IAds _ads;

        [Dependency]
        CharacterUnlocker _characterUnlocker;

        [Dependency]
        DiscoRateUs _rateUs;

        [Dependency]
        InterstitialAds _interstitialAds;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
        }

        /// <summary>
        /// Main sets this once at start, from the build flavour.
        /// </summary>
        public void ChangeCheatsVisibility(bool visible)
        {
            _cheatsButton.gameObject.SetActive(visible);
        }

        /// <summary>
        /// Each push is one game over, which the interstitials count.
        /// </summary>
        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            _interstitialAds.GameOver();
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
            _score.text = _playerProfile.GetScore().ToString();
            _highscore.text = _playerProfile.GetHighscore().ToString();
            ShowOffers();
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
        }

        void Update()
        {
            ShowOffers();
        }

        void ShowOffers()
        {
            _coins.text = _playerProfile.Coins.ToString();

            var gift = _freeGifter.GetGiftStatus();
            _giftButton.gameObject.SetActive(gift.Available);
            _giftTimeLeft.gameObject.SetActive(!gift.Available);
            if (!gift.Available)
            {
                var left = gift.UntilAvailable;
                _giftTimeLeft.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
            }

            var video = _rewardedVideos.Stats();
            _videoButton.gameObject.SetActive(video.VideoAvailable);
            _videoButton.GetComponentInChildren<Text>(true).text = "+" + video.RewardedCoins;

            var lottery = _characterUnlocker.GetLotteryStats();
            _unlockButton.gameObject.SetActive(lottery.EnoughCoinsForUnlock);
            _unlockButton.GetComponentInChildren<Text>(true).text = lottery.UnlockCoins.ToString();
            _coinsToUnlock.gameObject.SetActive(!lottery.EnoughCoinsForUnlock);
            _coinsToUnlock.text = lottery.RequiredCoinsForNextUnlock.ToString();

            _rateUsButton.gameObject.SetActive(_rateUs.CanRateUs());
        }

        /// <summary>
        /// Clears down to the scene and starts a new run.
        /// </summary>
        public void ReplayButtonHandler()
        {
            _screenStack.PopUntil(Screens.Scene);
            _screenStack.Push(Screens.Gameplay);
        }

        /// <summary>
        /// The gift screen consumes the gift, so it opens only when the gift is ready.
        /// </summary>
        public void FreeGiftButtonHandler()
        {
            if (_freeGifter.GetGiftStatus().Available)
            {
                _screenStack.Push(Screens.Gift);
            }
        }

        /// <summary>
        /// One video a turn: a full view uses up this turn's video, and the reward screen credits
        /// the coins.
        /// </summary>
        public void RewardedVideoButtonHandler()
        {
            if (_rewardedVideos.Stats().VideoAvailable)
            {
                _ads.ShowRewardedVideo(OnVideoWatched);
            }
        }

        void OnVideoWatched(float progress)
        {
            if (progress == 1.0f)
            {
                _rewardedVideos.AvailableThisTurn = false;
                _screenStack.Push(Screens.RewardedVideo);
            }
        }

        public void UnlockButtonHandler()
        {
            _screenStack.Push(Screens.CharacterUnlock);
        }

        public void RateUsButtonHandler()
        {
            _rateUs.HandleWantToRatedUs();
        }

        public void CheatsButtonHandler()
        {
            _screenStack.Push(Screens.Cheats);
        }
    }
}
