/*
 * Shows a free gift being opened and counts its coins into view. When the screen is pushed onto
 * the stack, it takes the pending free gift from the gifter and credits its coins to the profile
 * at once. It then plays the gift animation and runs two coroutines on one timeline: one counts
 * the coin label up, and the other brings the UI back. Four UI group states built in Init switch
 * sets of objects on and off. Init must run before AddedToStack, because the states and the
 * injected services are set there.
 */
using System.Collections;
using Atlas;
using FENBENOR;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    public class GiftScreen : MonoBehaviour, IScreen
    {
        /// <summary>
        /// Clip name used for resetting, playing and measuring the gift animation, so all three
        /// refer to the same clip.
        /// </summary>
        const string ANIM_NAME = "Take 001";

        [SerializeField]
        Text _profileCoins;

        [SerializeField]
        Text _giftCoins;

        [SerializeField]
        Text _messageText;

        [SerializeField]
        Button _continueButton;

        [SerializeField]
        Button _backButton;

        [SerializeField]
        AnimationCurve _coinsAnimCurve;

        [SerializeField]
        Animation _giftAnimation;

        [SerializeField]
        GameObject _giftPanel;

        [SerializeField]
        GameObject _canvas3DCamera;

        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        PlayerProfile _playerProfile;

        [Dependency]
        FreeGifter _freeGifter;

        [Dependency]
        DiscoAudio _audio;

        [Dependency]
        Coroutines _coroutines;

        /// <summary>
        /// Built in Init: turns on the screen, gift panel and 3D canvas camera, and turns off the
        /// coin count, message and continue button.
        /// </summary>
        UIGroupState _visible;

        UIGroupState _hidden;

        /// <summary>
        /// Hides the back button while the gift opens; the gift-opened state shows the continue
        /// button and message, but no state here shows the back button again.
        /// </summary>
        UIGroupState _openingGift;

        UIGroupState _giftOpened;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
            _visible = new UIGroupState();
            _visible.Enables(gameObject, _giftPanel, _canvas3DCamera);
            _visible.Disables(_giftCoins.gameObject, _messageText.gameObject, _continueButton.gameObject);

            _hidden = new UIGroupState();
            _hidden.Disables(gameObject, _giftPanel.gameObject, _continueButton.gameObject, _messageText.gameObject, _giftCoins.gameObject, _canvas3DCamera);

            _openingGift = new UIGroupState();
            _openingGift.Disables(_backButton.gameObject);

            _giftOpened = new UIGroupState();
            _giftOpened.Enables(_continueButton.gameObject, _messageText.gameObject);
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            // Rewinds the clip so that a screen opened again starts the animation from its first
            // frame.
            AnimationHacks.Reset(_giftAnimation, ANIM_NAME);
            // Opening begins as soon as the screen is pushed, with no button press needed.
            OpenGiftButtonHandler();
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        public void OpenGiftButtonHandler()
        {
            // Hiding the back button is passed to ButtonHacks to run at the end of the frame, not
            // straight away.
            ButtonHacks.ExecAtEndOfFrame(_coroutines, DisableUIDuringAnimation);

            FreeGiftStatus freeGift = _freeGifter.ConsumeFreeGift();

            // The coins are credited before any animation, so the profile holds them while the
            // counter is still rising; the profile label is refreshed only when the count ends.
            _playerProfile.AddCoins(freeGift.Coins);
            _giftAnimation.Play(ANIM_NAME);

            var animLength = _giftAnimation[ANIM_NAME].length;

            // Both coroutines start at 40% of the clip, and the UI comes back when the 2-second
            // count ends. For a 5 s clip, the count runs from 2 s to 4 s and the continue button
            // appears at 4 s.
            StartCoroutine(AnimCoins(freeGift.Coins, animLength * 0.4f, 2));
            StartCoroutine(EnableUIAfterAnimation(animLength * 0.4f + 2));
        }

        void DisableUIDuringAnimation()
        {
            _openingGift.Apply();
        }

        IEnumerator AnimCoins(int coins, float wait, float duration)
        {
            yield return new WaitForSeconds(wait);
            _audio.PlayOpeningGift();
            _giftCoins.gameObject.SetActive(true);
            float elapsed = 0;
            while (elapsed < duration)
            {
                // The curve maps progress from 0 to 1 onto a share of the gift, and "F0" rounds to
                // a whole number. With 50 coins and a curve value of 0.5, the label shows 25.
                var displayed = _coinsAnimCurve.Evaluate(elapsed / duration) * coins;
                var newCoins = displayed.ToString("F0");
                // A tick plays only when the shown number changes, not on every frame.
                if (_giftCoins.text != newCoins)
                {
                    _audio.PlayScoreTick(1);
                    _giftCoins.text = newCoins;
                }
                elapsed += Time.deltaTime;
                yield return null;
            }
            // The loop stops before progress reaches exactly 1, so the last value is set from the
            // end of the curve.
            _giftCoins.text = (_coinsAnimCurve.Evaluate(1f) * coins).ToString("F0");
            _audio.PlayCoinCollect();
            UpdateProfileCoins();
        }

        IEnumerator EnableUIAfterAnimation(float wait)
        {
            yield return new WaitForSeconds(wait);
            _giftOpened.Apply();
        }

        public void BecameVisible()
        {
            _visible.Apply();
            UpdateProfileCoins();
        }

        void UpdateProfileCoins()
        {
            _profileCoins.text = _playerProfile.Coins.ToString();
        }

        public void BecameHidden()
        {
            _hidden.Apply();
        }

        public void BackButtonHandler()
        {
            _screenStack.Pop();
        }
    }
}
