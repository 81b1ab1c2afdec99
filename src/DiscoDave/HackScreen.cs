/*
 * Pauses gameplay while it is shown. On the resume button, it runs a three-step countdown, then
 * pops itself and resumes the gameplay screen, which it looks up on the screen stack. The
 * countdown runs on the shared Coroutines service and uses unscaled time, so it is not slowed by
 * Time.timeScale.
 */
using Atlas;
using FENBENOR;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    public class HackScreen : MonoBehaviour, IScreen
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
        /// Handle of the countdown started by the resume button; CancelResuming uses it to stop
        /// that countdown.
        /// </summary>
        Coroutine _resumeCoroutine;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
        }

        void ResumeGame()
        {
            // The screen pops itself before asking the stack for the gameplay screen, so the
            // gameplay screen is resumed after this screen is gone.
            _screenStack.Pop();
            var gameplayScreen = (_screenStack.Get(Screens.Gameplay) as GameplayScreen);
            gameplayScreen.ResumeGame();
        }

        public void ResumeButtonHandler()
        {
            // Started on the Coroutines service rather than on this MonoBehaviour, so the
            // countdown does not depend on this object staying active.
            _resumeCoroutine = _coroutines.StartCoroutine(ResumeCoroutine(3));
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            var gameplayScreen = (_screenStack.Get(Screens.Gameplay) as GameplayScreen);
            gameplayScreen.PauseGame();
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
            _resumeButton.gameObject.SetActive(true);
            _countdownText.gameObject.SetActive(false);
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

            // Unscaled time ignores Time.timeScale.
            float currentTime = Time.unscaledTime;
            float finalTime = currentTime + countdown;
            while (currentTime < finalTime)
            {
                var toTime = currentTime + 1.0f;
                // Each step is one counted second. finalTime - currentTime is 3.0 give or take a
                // float's error (3.0000002), so it is rounded, not ceiled, to show 3.
                var secondsLeft = Mathf.RoundToInt(finalTime - currentTime);
                // A step that rounds to 0 shows a blank label. This can happen when the inner loop
                // overshoots and leaves less than half a second.
                _countdownText.text = secondsLeft == 0 ? string.Empty : "" + secondsLeft;

                _audio.PlayScoreTick(1);

                while (currentTime < toTime)
                {
                    // The delta is doubled, so each counted second takes about half a real second,
                    // and the whole countdown of 3 takes about 1.5 s.
                    currentTime += Time.unscaledDeltaTime * 2;
                    yield return null;
                }
            }
            ResumeGame();
        }

        /// <summary>
        /// Stops a running countdown and restores the resume button.
        /// </summary>
        public void CancelResuming()
        {
            // Only acts once a countdown has been started; BecameVisible brings back the button
            // and hides the count.
            if(_resumeCoroutine != null)
            {
                _coroutines.StopCoroutine(_resumeCoroutine);
                BecameVisible();
            }
        }
    }
}
