/*
 * Each frame, scales its object uniformly in proportion to the screen's pixel height.
 */
using UnityEngine;

namespace DiscoDave
{

	public class ScreenSizeScaler : MonoBehaviour
	{
		[SerializeField]
		private float _heightFactor = 0.2f;

		private Transform _transform;

		void Awake()
		{
			_transform = transform;
		}

		void Update()
		{
			// For example, a height of 1080 × 0.2 gives a scale of 216 on every axis.
			float scale = Screen.height * _heightFactor;
			_transform.localScale = new Vector3(scale, scale, scale);
		}
	}

}
