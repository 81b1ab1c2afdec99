/*
 * Drives a row of bars from audio spectrum data and sets their emission color. Each call splits
 * the spectrum into equal chunks, one per bar, and weights later bars more. A bar jumps up to a
 * taller target at once; otherwise it falls at a fixed rate. Emission is the current tint times a
 * gradient sampled by bar height, and a highlight briefly flashes that tint. While enabled, the
 * bar materials are registered with the main camera's ToneChanger.
 */
using UnityEngine;

namespace DiscoDave
{
    public class Visualizer : MonoBehaviour, IColorableVisual, ISpectrumVisual
    {
        [SerializeField] private Transform[] _array;
        [SerializeField] private float _height;
        [SerializeField] private Gradient _gradient;
        [SerializeField] private AnimationCurve _burstCurve;

        private const string EMISSION_COLOR_ID = "_Emission";
        private Material[] _mats;
        private Color _color;
        private Color _toColor = Color.black;
        private ToneChanger _toneChanger;

        private void Awake ()
        {
            // The tint starts white, so emission shows the plain gradient until SetColor is
            // called.
            _color = _toColor = Color.white;

            _mats = new Material[_array.Length];
            for (int i = 0; i < _mats.Length; i++)
            {
                // Renderer.material returns a material instance for each renderer, so each bar's
                // emission can be set on its own.
                _mats[i] = _array[i].GetComponentInChildren<Renderer>().material;
            }

            // This expects the main camera to carry a ToneChanger when Awake runs; the same
            // component is used in OnEnable and OnDisable.
            _toneChanger = Camera.main.GetComponent < ToneChanger>();
        }

        public void UpdateVisuals(float[] spectrum)
        {
            int len = spectrum.Length;
            int rectsLen = _array.Length;
            // This is integer division, so leftover values at the end are ignored. For example, 64
            // values over 10 bars gives 6 values per bar, and the last 4 values are skipped.
            int spectrumChunk = len / rectsLen;

            for (var i = 0; i < rectsLen; i++)
            {
                float sum = 0;
                for (int j = 0; j < spectrumChunk; j++)
                    sum += spectrum[i * spectrumChunk + j];

                // The chunk average is multiplied by (i+1)² to boost later bars: bar 0 keeps its
                // average, while bar 3 gets 16 times its average.
                sum = sum / spectrumChunk * (i + 1) * (i + 1);
                
                float height = Mathf.Clamp(sum * _height, 0, 15f);
                // A taller target is taken at once; otherwise the bar falls 20 units per second.
                // Both cases stay within 0 to 15.
                if (_array[i].localScale.y < height)
                {
                    _array[i].localScale = new Vector3(1, height, 1);
                }
                else
                {
                    _array[i].localScale = new Vector3(_array[i].localScale.x, Mathf.Clamp(_array[i].localScale.y - Time.deltaTime * 20, 0, 15f), _array[i].localScale.z);
                }

                // The gradient is sampled at the bar's height divided by _height and then tinted
                // by _color, which a running highlight may be animating.
                _mats[i].SetColor(EMISSION_COLOR_ID, _color * _gradient.Evaluate(_array[i].localScale.y / _height));
            }
        }        

        public void SetColor(Color color)
        {
            // Setting _color as well makes a new color show at once when no flash is running.
            _color = color;
            _toColor = color;
        }

        public void Highlight()
        {
            StartCoroutine(HighlightCoroutine());
        }

        private System.Collections.IEnumerator HighlightCoroutine()
        {
            var fromColor = new Color(1f, 1f, 1f, 0.8f);            
            // The flash goes from near-white at 0.8 alpha back to _toColor, the colour last set,
            // over 0.4 s of unscaled time. It writes _color alone, so a flash started during
            // another, or a colour set during one, still ends on the set colour.

            float burstTime = 0.4f;
            float t = 0;
            while (t < 1)
            {
                // The clamp makes the final frame evaluate at exactly t = 1, so the flash ends on
                // the curve's end value.
                t = Mathf.Clamp01(t + Time.unscaledDeltaTime / burstTime);
                _color = Color.Lerp(fromColor, _toColor, _burstCurve.Evaluate(t));
                yield return null;
            }
        }

        private void OnEnable()
        {
            // This is paired with RemoveMaterials in OnDisable, so the registration follows the
            // enabled state.
            _toneChanger.AddMaterials(_mats);
        }

        private void OnDisable()
        {
            _toneChanger.RemoveMaterials(_mats);
        }
    }
}
