/*
 * Makes piano keys dip at random while the object is enabled. Every half second it picks four
 * keys, which can include repeats, and starts a separate coroutine for each that tilts the key
 * along the curve for half a second. When disabled, it stops every coroutine and sets each key
 * back to its rest rotation of 270° on x.
 */
using System.Collections;
using UnityEngine;

namespace DiscoDave
{
    public class GhostPiano : MonoBehaviour
    {
        [SerializeField] private AnimationCurve _keystrokeCurve;
        [SerializeField] private GameObject[] _keys;

        private void OnEnable()
        {
            StartCoroutine(PlayRandomKeys(0.5f));
        }

        private void OnDisable()
        {
            StopAllCoroutines();
            for (int i = 0; i < _keys.Length; i++)
            {
                _keys[i].transform.localRotation = Quaternion.Euler(270, 0, 0);
            }
        }

        private IEnumerator PlayRandomKeys(float timeSpan)
        {
            while(true)
            {
                // A key picked twice gets two overlapping coroutines; each writes the rotation
                // every frame, so whichever runs last in a frame sets the pose.
                for (int i = 0; i < 4; i++)
                {
                    int r = Random.Range(0, _keys.Length);
                    StartCoroutine(PlayKey(_keys[r], timeSpan));
                }
                yield return new WaitForSeconds(timeSpan);
            }
        }

        private IEnumerator PlayKey(GameObject target, float timeSpan)
        {
            float t = 0f;
            while(t < 1)
            {
                // The curve value times 5 gives the tilt in degrees, applied on top of the 270°
                // rest pose. For example, a curve value of 1 tilts the key 5° past rest.
                var keyRotation = Quaternion.Euler(_keystrokeCurve.Evaluate(t) * 5f, 0f, 0f);
                target.transform.localRotation = keyRotation * Quaternion.Euler(270, 0, 0);
                // Dividing by timeSpan makes t reach 1 after timeSpan seconds, so each keystroke
                // lasts as long as the interval between batches.
                t += Time.deltaTime / timeSpan;
                yield return new WaitForEndOfFrame();
            }

            // This snaps the key back to rest, because the last frame of the loop ran with t below
            // 1.
            target.transform.localRotation = Quaternion.Euler(270, 0, 0);
        }
    }
}
