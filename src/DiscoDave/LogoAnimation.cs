/*
 * Slides a logo and a ball between hidden and shown anchor positions. Each show or hide call first
 * stops that object's running move, so each object has at most one move at a time and a reversal
 * starts from wherever the object is. The move eases along the shared curve. When hiding, the
 * object is deactivated on arrival.
 */
using System.Collections;
using UnityEngine;

namespace DiscoDave
{
    public class LogoAnimation : MonoBehaviour
    {
        [SerializeField] private AnimationCurve _curve;
        [SerializeField] private float _speed;
        [SerializeField] private Transform _logo;
        [SerializeField] private Transform _logoHidden;
        [SerializeField] private Transform _logoShown;
        [SerializeField] private Transform _ball;
        [SerializeField] private Transform _ballHidden;
        [SerializeField] private Transform _ballShown;

        private Coroutine _ballCoroutine;
        private Coroutine _logoCoroutine;

        public void ShowLogo()
        {
            if (_logoCoroutine != null)
                StopCoroutine(_logoCoroutine);

            // The anchor position is read once here, so moving the anchor during the slide does
            // not change the target.
            _logoCoroutine = StartCoroutine(Move(_logo, _logoShown.position, false));
        }

        public void HideLogo()
        {
            if(_logoCoroutine != null)
                StopCoroutine(_logoCoroutine);

            _logoCoroutine = StartCoroutine(Move(_logo, _logoHidden.position, true));
        }

        public void ShowBall()
        {
            if(_ballCoroutine != null)
                StopCoroutine(_ballCoroutine);

            _ballCoroutine = StartCoroutine(Move(_ball, _ballShown.position, false));
        }

        public void HideBall()
        {
            if (_ballCoroutine != null)
                StopCoroutine(_ballCoroutine);

            _ballCoroutine = StartCoroutine(Move(_ball, _ballHidden.position, true));
        }

        private IEnumerator Move(Transform obj, Vector3 to, bool hide)
        {
            // The object is activated first so that a hidden object is visible while it slides in.
            obj.gameObject.SetActive(true);
            var from = obj.position;
            float t = 0f;
            while (t < 1f)
            {
                obj.position = Vector3.Lerp(from, to, _curve.Evaluate(t));
                // t grows by _speed each second, so a move takes 1/_speed seconds; for example, a
                // _speed of 2 takes 0.5 s.
                t += Time.deltaTime * _speed;
                yield return null;
            }
            // This snaps to the target, because the last frame of the loop used a curve value from
            // before t reached 1.
            obj.position = to;
            // A shown object stays active; a hidden object is switched off only after it arrives.
            obj.gameObject.SetActive(!hide);
        }
    }
}
