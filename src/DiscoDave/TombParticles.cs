/*
 * Each time it is enabled, it relights every candle and then switches off 1 to 7 randomly chosen
 * ones; the integer Random.Range excludes its upper bound. Picks can repeat, so fewer candles than
 * the count drawn may go out.
 */
using UnityEngine;

namespace DiscoDave
{
    public class TombParticles : MonoBehaviour
    {
        [SerializeField] private ParticleSystem[] _candlelights;

        private void OnEnable()
        {
            for (int i = 0; i < _candlelights.Length; i++)
            {
                _candlelights[i].gameObject.SetActive(true);
            }
            int candlesOut = Random.Range(1, 8);
            for (int i = 0; i < candlesOut; i++)
            {
                int j = Random.Range(0, _candlelights.Length);
                _candlelights[j].gameObject.SetActive(false);
            }
        }
    }
}
