/*
 * Each frame this reads the main camera's audio spectrum and hands it to the spectrum visuals
 * among this object's children. It also passes color and highlight calls on to its colorable
 * children. Activate shows the object and registers it with the scene's Board.
 */
using UnityEngine;

namespace DiscoDave
{
	public class SpectrumProcessor : IEnvironmentComponent
	{
		private float[] _spectrum;

		private AudioSource _source;

		private ISpectrumVisual[] _spectrumVisuals;
		private IColorableVisual[] _colorableVisuals;

		private void Start ()
		{
			// Unity's spectrum read needs a power-of-two size of at least 64, and this buffer is
			// reused every frame.
			_spectrum = new float[64];
			_source = Camera.main.GetComponent<AudioSource>();
			_spectrumVisuals = GetComponentsInChildren<ISpectrumVisual>();
			_colorableVisuals = GetComponentsInChildren<IColorableVisual>();
		}

		private void Update ()
		{
			// Reads channel 0 into one shared buffer, so every visual receives the same samples.
			_source.GetSpectrumData(_spectrum, 0, FFTWindow.BlackmanHarris);

			for(int i = 0; i < _spectrumVisuals.Length; i++)
			{
				_spectrumVisuals[i].UpdateVisuals(_spectrum);
			}
		}

		public void SetColor(Color color)
		{
			for(int i = 0; i < _colorableVisuals.Length; i++)
			{
				_colorableVisuals[i].SetColor(color);
			}
		}

		public void HighlightVisuals()
		{
			for(int i = 0; i < _colorableVisuals.Length; i++)
			{
				_colorableVisuals[i].Highlight();
			}
		}

		public override void Activate ()
		{
			gameObject.SetActive(true);
			// Gives this instance to the first Board found in the scene.
			FindObjectOfType<Board>().SetSpectrumProcessor(this);
		}

		public override void Deactivate ()
		{
			gameObject.SetActive(false);
		}
	}

}
