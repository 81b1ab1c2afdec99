using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    /// <summary>
    /// Writes the frames per second, averaged over unscaled time, to its text; shown and hidden by
    /// activating its object.
    /// </summary>
    public class FPSCounter : MonoBehaviour
    {
        [SerializeField]
        Text _text;

        /// <summary>
        /// Seconds of unscaled time each shown value is averaged over.
        /// </summary>
        [SerializeField]
        float _interval = 0.5f;

        int _frames;
        float _elapsed;

        void Update()
        {
            _frames++;
            _elapsed += Time.unscaledDeltaTime;
            if (_elapsed >= _interval)
            {
                _text.text = Mathf.RoundToInt(_frames / _elapsed).ToString();
                _frames = 0;
                _elapsed = 0;
            }
        }
    }
}
