/*
 * Gives each crowd member a random colour row on its texture. While the member is enabled, its
 * materials are registered with the main camera's ToneChanger. It also replays its Animation at
 * random intervals for as long as it stays enabled.
 */
using System.Collections;
using UnityEngine;

namespace DiscoDave
{

    [RequireComponent(typeof(Animation))]
    public class CrowdAnimation : MonoBehaviour
    {
        private const float PAUSE_MIN = 3.0f;
        private const float PAUSE_MAX = 6.0f;
        private const int COLOR_SCHEMES = 6;
        private const float COLOR_OFFSET = 0.08f;

        private Animation _animation;
        private Coroutine _animationCoroutine;
        private Material[] _mats;
        private ToneChanger _toneChanger;

        void Awake()
        {
            _animation = GetComponent<Animation>();

            Renderer[] rs = GetComponentsInChildren<Renderer>();
            _mats = new Material[rs.Length];
            for (int i = 0; i < _mats.Length; i++)
            {
                // Reading .material gives each renderer its own material instance, so texture
                // offsets and tone changes affect only this crowd member.
                _mats[i] = rs[i].material;
            }

            // The integer Random.Range excludes its upper bound, so the scheme is 0–5; scheme 2
            // gives a vertical offset of 2/6 + 0.08 ≈ 0.413.
            int colorScheme = Random.Range(0, COLOR_SCHEMES);
            // Only the first renderer's material is offset, and at least one child Renderer is
            // required.
            _mats[0].mainTextureOffset = new Vector2(0.0f, (float)colorScheme / COLOR_SCHEMES + COLOR_OFFSET);

            _toneChanger = Camera.main.GetComponent<ToneChanger>();
        }

        void OnEnable()
        {
            _animationCoroutine = StartCoroutine(Animate());
            _toneChanger.AddMaterials(_mats);
        }

        void OnDisable()
        {
            StopCoroutine(_animationCoroutine);
            _toneChanger.RemoveMaterials(_mats);
        }

        private IEnumerator Animate()
        {
            while (true)
            {
                // The first wait of 0–3 s staggers crowd members; later cycles wait 3–6 s and then
                // 0–3 s more, so plays start 3–9 s apart.
                yield return new WaitForSeconds(Random.Range(0.0f, PAUSE_MIN));
                _animation.Play();
                yield return new WaitForSeconds(Random.Range(PAUSE_MIN, PAUSE_MAX));
            }
        }
    }

}
