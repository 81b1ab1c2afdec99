/*
 * Shows the coins earned from rewarded videos. When pushed, it consumes the video stats, credits
 * the coins and plays the gift animation. It then counts the coin label up and reveals the
 * continue button, which pops the screen. Visibility is handled by a GroupsActivator with named
 * groups of objects, set up in Init.
 */
using System.Collections;
using Atlas;
using FENBENOR;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    public class RewardedVideoScreen : MonoBehaviour, IScreen
    {
        /// <summary>
        /// Clip name used for resetting, playing and measuring the gift animation.
        /// </summary>
        const string ANIM_NAME = "Take 001";

        const string SHOW_WHEN_VISIBLE = "show-when-visible";

        const string HIDE_WHEN_VISIBLE = "hide-when-visible";

        const string HIDE_WHEN_HIDDEN = "hide-when-hidden";

        /// <summary>
        /// The key only has to match between AddGroup and SetActive.
        /// </summary>
        const string TO_SHOW_AFTER_ANIMATION = "hide-after-animation";

        [SerializeField]
        Animation _giftAnimation;

        [SerializeField]
        GameObject _giftPanel;

        [SerializeField]
        Text _giftCoins;

        [SerializeField]
        Text _profileCoins;

        [SerializeField]
        Button _continueButton;

        [SerializeField]
        AnimationCurve _coinsAnimCurve;

        [SerializeField]
        GameObject _canvas3DCamera;

        [Dependency]
        PlayerProfile _playerProfile;

        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        DiscoAudio _audio;

        [Dependency]
        RewardedVideos _rewardedVideos;

        GroupsActivator _uiActivator;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);

            _uiActivator = new GroupsActivator();
            _uiActivator.AddGroup(SHOW_WHEN_VISIBLE, gameObject, _giftPanel, _canvas3DCamera);
            _uiActivator.AddGroup(HIDE_WHEN_VISIBLE, _giftCoins.gameObject);
            // Turns off every object this screen shows, including the continue button, so a fresh
            // show starts without it.
            _uiActivator.AddGroup(HIDE_WHEN_HIDDEN, gameObject, _giftCoins.gameObject, _giftPanel, _continueButton.gameObject, _canvas3DCamera);
            _uiActivator.AddGroup(TO_SHOW_AFTER_ANIMATION, _continueButton.gameObject);

        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            AnimationHacks.Reset(_giftAnimation, ANIM_NAME);
            // The label is refreshed before the coins are added, so it shows the old total until
            // the count ends.
            UpdateProfileCoins();
            var rewardedVideosStats = _rewardedVideos.Consume();
            _playerProfile.AddCoins(rewardedVideosStats.RewardedCoins);
            _giftAnimation.Play(ANIM_NAME);
            var animLength = _giftAnimation[ANIM_NAME].length;
            // The count starts at 40% of the clip and lasts 2 seconds. For a 5 s clip, it runs
            // from 2 s to 4 s.
            StartCoroutine(AnimCoinsThenCloseScreen(rewardedVideosStats.RewardedCoins, animLength * 0.4f, 2));
        }

        IEnumerator AnimCoinsThenCloseScreen(int coins, float wait, float duration)
        {
            yield return new WaitForSeconds(wait);
            _audio.PlayOpeningGift();
            _giftCoins.gameObject.SetActive(true);
            float elapsed = 0;
            while (elapsed < duration)
            {
                // The curve maps progress onto a share of the reward, rounded by "F0"; with 40
                // coins and a curve value of 0.25, it shows 10.
                var displayed = _coinsAnimCurve.Evaluate(elapsed / duration) * coins;
                var newCoins = displayed.ToString("F0");
                if (_giftCoins.text != newCoins)
                {
                    _audio.PlayScoreTick(1);
                    _giftCoins.text = newCoins;
                }
                elapsed += Time.deltaTime;
                yield return null;
            }
            // The loop ends before progress reaches 1, so the last value comes from the end of the
            // curve.
            _giftCoins.text = (_coinsAnimCurve.Evaluate(1f) * coins).ToString("F0");
            _audio.PlayCoinCollect();
            UpdateProfileCoins();
            // The continue button appears only after the count and the profile refresh are done.
            _uiActivator.SetActive(TO_SHOW_AFTER_ANIMATION, true);
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        void UpdateProfileCoins()
        {
            _profileCoins.text = _playerProfile.Coins.ToString();
        }

        public void BecameHidden()
        {
            _uiActivator.SetActive(HIDE_WHEN_HIDDEN, false);
        }

        public void BecameVisible()
        {
            _uiActivator.SetActive(SHOW_WHEN_VISIBLE, true);
            // The count label stays hidden until the coroutine starts counting.
            _uiActivator.SetActive(HIDE_WHEN_VISIBLE, false);
        }

        public void ContinueButtonHandler()
        {
            _screenStack.Pop();
        }
    }
}
