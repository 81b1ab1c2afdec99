// A plain stand-in of the Unity engine (log, application, screen, player prefs, resources) for
// running the game's scripts without Unity: files and the console take the platform's place.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => EngineHost.Print(message?.ToString() ?? "Null");
		public static void LogError(object message) => EngineHost.Print("Error: " + message);
	}

	public static class Application
	{
		public static bool runInBackground { get; set; }
		public static string productName => "DiscoDave";

		/// <summary>OnApplicationQuit on every behaviour, prefs saved, then the host ends its loop.</summary>
		public static void Quit()
		{
			EngineHost.SendToAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
			EngineHost.Print("Application.Quit");
			EngineHost.QuitRequested = true;
		}

		public static void OpenURL(string url) => EngineHost.Print("Application.OpenURL: " + url);
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
		public static float dpi => 420f;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>Int and string values kept in one text file (a line: kind, key, value; escaped).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> _values;
		static string _path;

		internal static string DefaultPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "DiscoDave", "prefs.txt");

		static Dictionary<string, object> Values
		{
			get
			{
				if (_values == null) Open(DefaultPath);
				return _values;
			}
		}

		internal static void Open(string path)
		{
			_path = path;
			_values = new Dictionary<string, object>();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string value = Uri.UnescapeDataString(p[2]);
				_values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture) : (object)value;
			}
		}

		public static void Save()
		{
			var values = Values;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
			File.WriteAllLines(_path, values.Select(kv => (kv.Value is int ? "i" : "s") + "\t"
				+ Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteAll() => Values.Clear();
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value;
	}

	/// <summary>A text file loaded by Resources.Load.</summary>
	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	/// <summary>Loads ResourcesRoot/path.prefab (one child name a line: an asset GameObject with those
	/// empty children) or ResourcesRoot/path.txt (a TextAsset); the same path gives the same asset.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (Cache.TryGetValue(path, out Object loaded) && loaded != null) return loaded;
			string file = Path.Combine(EngineHost.ResourcesRoot, path);
			if (File.Exists(file + ".prefab"))
			{
				var root = new GameObject(Path.GetFileName(path));
				EngineHost.MakePrefab(root);
				foreach (string line in File.ReadAllLines(file + ".prefab"))
					if (line.Trim().Length > 0) new GameObject(line.Trim()).transform.SetParent(root.transform, false);
				loaded = root;
			}
			else if (File.Exists(file + ".txt"))
				loaded = new TextAsset(File.ReadAllText(file + ".txt")) { name = Path.GetFileName(path) };
			else return null;
			return Cache[path] = loaded;
		}

		public static void UnloadUnusedAssets() { }
	}
}
