// A plain stand-in of the Unity engine (camera, renderers, materials, animation, audio, particles,
// textures) for running the game's scripts without Unity: nothing is drawn or heard; states are
// kept, pictures are blank and the audio is silence.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	/// <summary>Camera.main is the enabled camera of an active object tagged MainCamera.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost.Objects)
					if (go.IsLive && go.CompareTag("MainCamera") && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		public RenderTexture targetTexture { get; set; }

		/// <summary>Draws nothing: the target becomes blank (opaque black).</summary>
		public void Render() => targetTexture?.Blank();
	}

	/// <summary>material is this renderer's own copy of sharedMaterial, made on first use.</summary>
	public class Renderer : Component
	{
		internal Material _sharedMaterial;
		bool _instanced;

		public Material material
		{
			get
			{
				if (!_instanced) _sharedMaterial = _sharedMaterial == null ? new Material() : new Material(_sharedMaterial);
				_instanced = true;
				return _sharedMaterial;
			}
			set { _sharedMaterial = value; _instanced = true; }
		}
	}

	/// <summary>Named colours (_Color present from the start) and a texture offset.</summary>
	public class Material : Object
	{
		readonly Dictionary<string, Color> _colors = new Dictionary<string, Color> { ["_Color"] = Color.white };

		internal Material() { name = "Default-Material"; }

		public Material(Material source)
		{
			name = source.name;
			_colors = new Dictionary<string, Color>(source._colors);
			mainTextureOffset = source.mainTextureOffset;
		}

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Vector2 mainTextureOffset { get; set; }
		public bool HasProperty(string name) => _colors.ContainsKey(name);
		public void SetColor(string name, Color value) => _colors[name] = value;
		public Color GetColor(string name) => _colors.TryGetValue(name, out Color c) ? c : default;
	}

	/// <summary>Named clips with a length (the host sets them); playing one draws nothing.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
		string _first;

		/// <summary>Stand-in only: declares a clip (the first one is the default clip).</summary>
		public void SetClip(string name, float length)
		{
			_states[name] = new AnimationState { length = length };
			_first = _first ?? name;
		}

		public AnimationState this[string name] => _states.TryGetValue(name, out AnimationState s) ? s : null;

		public bool Play() => _first != null && Play(_first);

		public bool Play(string animation) => _states.ContainsKey(animation);

		public void Stop() { }
	}

	[Serializable]
	public class AnimationState
	{
		public float length { get; internal set; }
		public float time { get; set; }
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	/// <summary>Keeps the settings; plays nothing that anyone reads; the spectrum is silence.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1f;

		public void Play() { }
		public void Stop() { }
		public void Pause() { }
		public void UnPause() { }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }

		public void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples);
	}

	/// <summary>Keeps the start colour; emits nothing that anyone sees.</summary>
	public class ParticleSystem : Component
	{
		MinMaxGradient _startColor = Color.white;

		public struct MinMaxGradient
		{
			public Color color;
			public MinMaxGradient(Color color) { this.color = color; }
			public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
		}

		/// <summary>The main settings; writing through the struct changes the system, as in Unity.</summary>
		public struct MainModule
		{
			readonly ParticleSystem _system;
			internal MainModule(ParticleSystem system) { _system = system; }
			public MinMaxGradient startColor { get => _system._startColor; set => _system._startColor = value; }
		}

		public MainModule main => new MainModule(this);
		public void Emit(int count) { }
	}

	public enum TextureFormat { RGB24 = 3 }

	/// <summary>A picture of RGBA bytes, row 0 at the bottom.</summary>
	public class Texture : Object
	{
		internal readonly byte[] _pixels;

		internal Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
			_pixels = new byte[width * height * 4];
		}

		public int width { get; }
		public int height { get; }

		internal byte Pixel(int x, int y, int channel) =>
			x < 0 || y < 0 || x >= width || y >= height ? (channel == 3 ? (byte)255 : (byte)0) : _pixels[(y * width + x) * 4 + channel];

		internal void Blank()
		{
			Array.Clear(_pixels);
			for (int i = 3; i < _pixels.Length; i += 4) _pixels[i] = 255;
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) : base(width, height) { }

		/// <summary>Where ReadPixels reads from (null: the screen, blank).</summary>
		public static RenderTexture active { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height) { }

		/// <summary>Copies a rectangle of the active render texture (or the blank screen) to (destX, destY).</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture from = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
				{
					int tx = destX + x, ty = destY + y;
					if (tx >= width || ty >= height) continue;
					for (int ch = 0; ch < 4; ch++)
						_pixels[(ty * width + tx) * 4 + ch] = from == null ? (ch == 3 ? (byte)255 : (byte)0) : from.Pixel((int)source.x + x, (int)source.y + y, ch);
				}
		}

		/// <summary>A real PNG file of the pixels (RGB), top row first.</summary>
		public byte[] EncodeToPNG()
		{
			const int channels = 3;
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Fastest, true))
			{
				var row = new byte[1 + width * channels];
				for (int y = height - 1; y >= 0; y--)
				{
					for (int x = 0; x < width; x++)
						Array.Copy(_pixels, (y * width + x) * 4, row, 1 + x * channels, channels);
					z.Write(row);
				}
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int value)
		{
			for (int i = 0; i < 4; i++) b[at + i] = (byte)(value >> (24 - 8 * i));
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			BigEndian(head, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head);
			s.Write(data);
			var crc = new byte[4];
			BigEndian(crc, 0, (int)(Crc32(Crc32(0xFFFFFFFF, head, 4), data, 0) ^ 0xFFFFFFFF));
			s.Write(crc);
		}

		static uint Crc32(uint c, byte[] data, int from)
		{
			for (int i = from; i < data.Length; i++)
			{
				c ^= data[i];
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return c;
		}
	}
}
