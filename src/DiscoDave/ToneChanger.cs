/*
 * Fades the "_Color" of a tracked set of materials between a normal and a toned color, shaped by
 * an animation curve. The set is seeded from serialized materials, and other components can add to
 * it or remove from it. FadeIn and FadeOut each cancel the running fade before starting a new one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DiscoDave
{
	public class ToneChanger : MonoBehaviour
	{
		private const string COLOR_ID = "_Color";

		[SerializeField]
		private Material[] _materials;

		[SerializeField]
		private Color _tonedColor;

		[SerializeField]
		private Color _normalColor;

		[SerializeField]
		private AnimationCurve _toneCurve;

		[SerializeField]
		private float _toneTransitionTime;

		private Coroutine _fadeToCoroutine;

		private Color _targetTone;
		private Color _currentTone;

		/// <summary>
		/// The tracked materials; fades and SetTone only touch entries that have a "_Color"
		/// property.
		/// </summary>
		private List<Material> _materialList = new List<Material>();

		public void FadeOut()
		{
			if (_fadeToCoroutine != null) {
				StopCoroutine(_fadeToCoroutine);
			}

			_fadeToCoroutine = StartCoroutine(FadeTo(_materialList, _normalColor));
		}

		public void FadeIn()
		{
			if (_fadeToCoroutine != null) {
				StopCoroutine(_fadeToCoroutine);
			}

			_fadeToCoroutine = StartCoroutine(FadeTo(_materialList, _tonedColor));
		}

		/// <summary>
		/// Sets every tracked material directly: 0 gives the normal color, 1 the toned color and
		/// 0.5 their midpoint.
		/// </summary>
		public void SetTone(float value)
		{
			for (int i = 0; i < _materialList.Count; i++) {
				if (_materialList[i].HasProperty(COLOR_ID)) {
					_materialList[i].SetColor(COLOR_ID, Color.Lerp(_normalColor, _tonedColor, value));
				}
			}
		}

		/// <summary>
		/// On quit each material is left at the toned color with a zero texture offset.
		/// </summary>
		private void OnApplicationQuit()
		{
			for (int i = 0; i < _materialList.Count; i++) {
				if (_materialList[i].HasProperty(COLOR_ID)) {
					_materialList[i].SetColor(COLOR_ID, _tonedColor);
				}

				_materialList[i].mainTextureOffset = Vector2.zero;
			}
		}

		/// <summary>
		/// Each material starts from its own current color, or from initial when given. Progress
		/// advances by deltaTime / _toneTransitionTime per frame and is clamped to 1. A 0.5 s
		/// transition at 60 fps therefore takes about 30 frames. The curve maps progress to blend,
		/// and _currentTone records the last color applied.
		/// </summary>
		private IEnumerator FadeTo(IEnumerable<Material> materialList, Color target, Color? initial = null)
		{
			_targetTone = target;

			List<Material> matList = new List<Material>(materialList);
			int matCount = matList.Count;

			Color[] fromColors = new Color[matCount];

			if (initial.HasValue) {
				for (int i = 0; i < matCount; i++) {
					fromColors[i] = initial.Value;
				}
            } else {
				for (int i = 0; i < matCount; i++) {
					if (matList[i].HasProperty(COLOR_ID)) {
						fromColors[i] = matList[i].GetColor(COLOR_ID);
					}
				}
			}

			float t = 0.0f;

			while (t < 1.0f) {
				yield return new WaitForEndOfFrame();
				t = Mathf.Clamp01(t + (Time.deltaTime / _toneTransitionTime));
				
				for (int i = 0; i < matCount; i++) {
					try
					{
						if (matList[i].HasProperty(COLOR_ID)) {
							_currentTone = Color.Lerp(fromColors[i], target, _toneCurve.Evaluate(t));
							matList[i].SetColor(COLOR_ID, _currentTone);
						}
					}
					catch (System.ArgumentOutOfRangeException)
					{
						Debug.Log(i + " & " + matList.Count);
					}
				}
			}
		}

        private void Awake()
        {
			_materialList.AddRange(_materials);
			// Starting with target and current equal means that AddMaterials starts no catch-up
			// fade before the first fade.
			_targetTone = _currentTone = _tonedColor;
        }

		public void AddMaterials(Material[] mats)
        {
			foreach (var m in mats)
            {
				if (!_materialList.Contains(m)) {
					_materialList.Add(m);
				}
			}

			// When the last applied tone differs from the target, the new materials get their own
			// fade from that tone. This coroutine is not stored, so FadeIn and FadeOut cannot stop
			// it.
			if (_targetTone != _currentTone) {
				StartCoroutine(FadeTo(mats, _targetTone, _currentTone));
			}
        }

		public void RemoveMaterials(Material[] mats)
        {
			foreach (var m in mats)
            {
				if (_materialList.Contains(m))
                {
					_materialList.Remove(m);
                }
            }
        }
	}
}
