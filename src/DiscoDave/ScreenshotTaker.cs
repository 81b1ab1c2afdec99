/*
 * When the configured key is pressed, renders the attached camera once into an offscreen texture
 * of the set width and height. It reads the pixels back and writes them as a PNG to the working
 * directory.
 */
using System;
using System.IO;
using UnityEngine;

namespace DiscoDave
{
	[RequireComponent(typeof(Camera))]
	public class ScreenshotTaker : MonoBehaviour
	{
		private Camera _camera;

		[SerializeField]
		private KeyCode _screenshotKey = KeyCode.S;

		[SerializeField]
		private int _width = 1920;

		[SerializeField]
		private int _height = 1080;

		private void Awake()
		{
			_camera = GetComponent<Camera>();
		}

		private void Update()
		{
			if (Input.GetKeyDown(_screenshotKey)) {
				RenderTexture rt = new RenderTexture(_width, _height, 24);
				// The texture must be active for ReadPixels to copy from it rather than from the
				// screen.
				RenderTexture.active = rt;
				_camera.targetTexture = rt;

				_camera.Render();

				Texture2D img = new Texture2D(_width, _height,
					TextureFormat.RGB24, false);

				img.ReadPixels(new Rect(0, 0, _width, _height), 0, 0);

				RenderTexture.active = null;
				_camera.targetTexture = null;

				Destroy(rt);

				byte[] bytes = img.EncodeToPNG();
				Destroy(img);

				// The name joins the product name and the current Windows file time, so shots
				// taken at different moments get distinct names.
				string fileName = string.Format("{0}_{1}.png",
					Application.productName, DateTime.Now.ToFileTime().ToString());

				System.IO.File.WriteAllBytes(
					fileName, bytes);
			}
		
		}
	}
}
