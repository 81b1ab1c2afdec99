/*
 * Offers a revive after the player dies, using the game status passed in. When pushed, it starts a
 * countdown that drains a progress image and pulses the camera tone, along with a coroutine that
 * ticks each second. The revive button stops both and shows a rewarded video. A full watch marks
 * the revive as used and restarts gameplay with the status. A partial watch, the cancel button or
 * the end of the countdown restores the tone and replaces this screen with game over.
 */
using Atlas;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using FENBENOR;

namespace DiscoDave
{
    public class ReviveScreen : MonoBehaviour, IScreen
    {
        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        IAds _ads;

        [Dependency]
        DiscoAudio _audio;

        /// <summary>
        /// Length of the countdown in seconds; it also scales the progress fill.
        /// </summary>
        [SerializeField]
        int _reviveTime;

        [SerializeField]
        Image _progressImage;

        [SerializeField]
        AnimationCurve _pulseCurve;

        /// <summary>
        /// Taken from the main camera in Init, so a camera with a ToneChanger must exist by then.
        /// </summary>
        ToneChanger _toneChanger;
        GameStatus _status;
        Coroutine _countdownCoroutine;
        Coroutine _beatdownCoroutine;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
            _toneChanger = Camera.main.GetComponent<ToneChanger>();
        }

        public void AddedToStack(ScreenParams paramz)
        {
            // The status is read from the params, with default(GameStatus) given as the fallback.
            _status = paramz.OrDefault(default(GameStatus));
            BecameVisible();
            _countdownCoroutine = StartCoroutine(CountdownTimer());
            _beatdownCoroutine = StartCoroutine(Beatdown());
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
        }

        IEnumerator Beatdown()
        {
            var reviveTime = _reviveTime;
            // Plays a quiet tick once a second.
            while (reviveTime > 0)
            {
                _audio.PlayScoreTick(.1f);
                yield return new WaitForSeconds(1f);
            }
        }

        IEnumerator CountdownTimer()
        {
            float t = 0;
            float heartbeatTick = 0;
            while (t < _reviveTime)
            {
                // The fractional part of t, so the pulse curve replays each second; at t = 2.3 it
                // evaluates the curve at 0.3.
                heartbeatTick = t - Mathf.Floor(t);
                // Clamping makes t end exactly at _reviveTime, so the fill reaches 0. With
                // _reviveTime 5 and t 2.5, the fill is 0.5.
                t = Mathf.Clamp(t + Time.deltaTime, 0, _reviveTime);
                _progressImage.fillAmount = 1 - (t / _reviveTime);
                _toneChanger.SetTone(_pulseCurve.Evaluate(heartbeatTick));
                yield return new WaitForEndOfFrame();
            }
            Cancel();
        }

        public void ReviveButtonHandler()
        {
            // Both coroutines are stopped first, so the countdown cannot reach Cancel while the
            // video plays.
            StopCoroutine(_countdownCoroutine);
            StopCoroutine(_beatdownCoroutine);
            _ads.ShowRewardedVideo(OnAdWatched);
        }

        void OnAdWatched(float progress)
        {
            // Exact equality: any progress short of 1.0 counts as a cancel.
            if (progress == 1.0f)
            {
                _status.ConsumedRevive = true;
                // The stack is unwound to the scene screen, and a new gameplay screen is pushed
                // with the status that records the revive.
                _screenStack.PopUntil(Screens.Scene);
                _screenStack.Push(Screens.Gameplay, new ScreenParams(_status));
            }
            else
            {
                CancelButtonHandler();
            }
        }

        public void CancelButtonHandler()
        {
            StopAllCoroutines();
            Cancel();
        }

        void Cancel()
        {
            // Restores the tone that the pulse changed before game over is shown.
            _toneChanger.FadeIn();
            _screenStack.Pop();
            _screenStack.Push(Screens.GameOver);
        }
    }
}
