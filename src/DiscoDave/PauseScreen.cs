/*
 * Pause screen with a timed resume. Pushing it pauses the gameplay screen found on the stack. The
 * resume button, or StartResuming, runs a three-step countdown on the Coroutines service using
 * unscaled time. The countdown then pops this screen and resumes gameplay. _resumeCoroutine is set
 * when the countdown starts and cleared on cancel or when the screen becomes visible, and Resuming
 * reports whether it is set.
 */
using System.Collections;
using Atlas;
using FENBENOR;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    public class PauseScreen : MonoBehaviour, IScreen
    {
        [SerializeField]
        Button _resumeButton;

        [SerializeField]
        Text _countdownText;

        [Dependency]
        Coroutines _coroutines;

        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        DiscoAudio _audio;

        /// <summary>
        /// Non-null from StartResuming until CancelResumingCoroutine or BecameVisible clears it.
        /// </summary>
        Coroutine _resumeCoroutine;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
        }

        void PauseGameplay()
        {
            var gameplayScreen = (_screenStack.Get(Screens.Gameplay) as GameplayScreen);
            gameplayScreen.PauseGame();
        }

        void ResumeGameplay()
        {
            // The screen pops itself first, then resumes the gameplay screen it looks up on the
            // stack.
            _screenStack.Pop();
            var gameplayScreen = (_screenStack.Get(Screens.Gameplay) as GameplayScreen);
            gameplayScreen.ResumeGame();
        }

        public void ResumeButtonHandler()
        {
            StartResuming();
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            // The screen is shown before gameplay is paused.
            PauseGameplay();
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
            _resumeButton.gameObject.SetActive(true);
            _countdownText.gameObject.SetActive(false);
            // Clearing the handle here means a screen that was just shown reports that it is not
            // resuming.
            _resumeCoroutine = null;
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
            _resumeButton.gameObject.SetActive(false);
            _countdownText.gameObject.SetActive(false);
        }

        IEnumerator ResumeCoroutine(float countdown)
        {
            _resumeButton.gameObject.SetActive(false);
            _countdownText.gameObject.SetActive(true);

            float currentTime = Time.unscaledTime;
            float finalTime = currentTime + countdown;
            while (currentTime < finalTime)
            {
                var toTime = currentTime + 1.0f;
                // The gap starts near 3.0 with float error, and rounding still shows 3. Later
                // steps show 2 and 1, and a gap under half a second shows blank.
                var secondsLeft = Mathf.RoundToInt(finalTime - currentTime);
                _countdownText.text = secondsLeft == 0 ? string.Empty : "" + secondsLeft;


                _audio.PlayScoreTick(1);

                while (currentTime < toTime)
                {
                    // The doubled delta makes each counted second last about half a real second.
                    currentTime += Time.unscaledDeltaTime * 2;
                    yield return null;
                }
            }
            ResumeGameplay();
        }

        public void CancelResuming()
        {
            CancelResumingCoroutine();
            // Brings the resume button back and hides the countdown text.
            BecameVisible();
        }

        // External methods
        public void StartResuming()
        {
            // Public so that code outside the button handler can start the countdown.
            _resumeCoroutine = _coroutines.StartCoroutine(ResumeCoroutine(3));
        }

        public bool Resuming()
        {
            return _resumeCoroutine != null;
        }

        // Internal methods
        void CancelResumingCoroutine()
        {
            // Stops and clears the handle only when a countdown handle is set.
            if (Resuming())
            {
                _coroutines.StopCoroutine(_resumeCoroutine);
                _resumeCoroutine = null;
            }
        }
    }
}
