/*
 * Stretches an object's height with the mean of each spectrum it is given, keeping x and z at
 * their starting scale.
 */
using UnityEngine;

namespace DiscoDave
{
    public class Membrane : MonoBehaviour, ISpectrumVisual
    {
        private Transform _t;
        private Vector3 _initialScale;
        private float _meanSpectrum;

        private void Awake ()
        {
            _t = transform;
            _initialScale = _t.localScale;
        }

        public void UpdateVisuals(float[] spectrum)
        {
            _meanSpectrum = 0;
            for (int i = 0; i < spectrum.Length; i++)
            {
                _meanSpectrum += spectrum[i];
            }
            _meanSpectrum /= spectrum.Length;

            // The new height is the average of the current height and half the start height plus
            // 25 times the mean, which smooths out jumps. For example, with a start height of 2, a
            // current height of 2 and a mean of 0.04, the result is (2 + 1 + 1) / 2 = 2.
            _t.localScale = new Vector3(_initialScale.x, (_t.localScale.y + _initialScale.y * 0.5f + _meanSpectrum * 25f) / 2f, _initialScale.z);
        }
    }
}
