// A plain stand-in of the Unity engine (frame loop, coroutines, time, input) for running the game's
// scripts without Unity: the host drives the frames and sets the input.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>What the host and the tests call to run the stand-in world.</summary>
	public static class EngineHost
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static readonly List<Object> PendingDestroy = new List<Object>();

		/// <summary>Every line printed by Debug.Log and the stand-ins.</summary>
		public static readonly List<string> Printed = new List<string>();

		/// <summary>Where Resources.Load looks for "path.prefab" / "path.txt".</summary>
		public static string ResourcesRoot = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>Raised by Reset: stand-ins with static state clear it.</summary>
		public static event Action Resetting;

		/// <summary>Set by Application.Quit, after OnApplicationQuit and the prefs save.</summary>
		public static bool QuitRequested { get; internal set; }

		public static void Print(string line)
		{
			Console.WriteLine(line);
			Printed.Add(line);
		}

		/// <summary>A fresh world: no objects, time 0, no input, prefs loaded from prefsPath (null = the user data folder).</summary>
		public static void Reset(string prefsPath = null)
		{
			foreach (GameObject go in Objects)
			{
				go._destroyed = true;
				foreach (Component c in go._components) c._destroyed = true;
			}
			Objects.Clear();
			Coroutines.Clear();
			PendingDestroy.Clear();
			Printed.Clear();
			Resources.Cache.Clear();
			RenderTexture.active = null;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Open(prefsPath ?? PlayerPrefs.DefaultPath);
			Resetting?.Invoke();
		}

		/// <summary>One frame: time, input latch, Start, Update, coroutines, LateUpdate, end-of-frame coroutines, destroys.</summary>
		public static void Frame(float seconds)
		{
			Time.Advance(seconds);
			Input.Latch();
			foreach (MonoBehaviour b in LiveBehaviours())
			{
				if (!b._started && Runs(b))
				{
					b._started = true;
					b.Message("Start");
				}
				if (b._started && Runs(b)) b.Message("Update");
			}
			foreach (Coroutine c in Coroutines.ToArray())
				if (c.Ready(false)) c.Step();
			foreach (MonoBehaviour b in LiveBehaviours())
				if (b._started && Runs(b)) b.Message("LateUpdate");
			foreach (Coroutine c in Coroutines.ToArray())
				if (c.Ready(true)) c.Step();
			while (PendingDestroy.Count > 0)
			{
				Object[] doomed = PendingDestroy.ToArray();
				PendingDestroy.Clear();
				foreach (Object o in doomed) DestroyNow(o);
			}
		}

		static bool Runs(MonoBehaviour b) => !b._destroyed && b._enabled && b._gameObject.IsLive;

		static List<MonoBehaviour> LiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in Objects.ToArray())
				if (go.IsLive)
					foreach (Component c in go._components)
						if (c is MonoBehaviour b) list.Add(b);
			return list;
		}

		static void DestroyNow(Object o)
		{
			if (o._destroyed) return;
			if (o is GameObject go)
			{
				if (go.IsLive) GameObject.ActivationChanged(go, false);
				go.transform.Attach(null);
				Release(go);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour b)
				{
					if (b._awoken && b._enabled && c._gameObject.IsLive) b.Message("OnDisable");
					b.StopAllCoroutines();
					if (b._awoken) b.Message("OnDestroy");
				}
				c._gameObject._components.Remove(c);
				c._destroyed = true;
			}
			else o._destroyed = true;
		}

		static void Release(GameObject go)
		{
			foreach (Component c in go._components.ToArray())
				if (c is MonoBehaviour b)
				{
					b.StopAllCoroutines();
					if (b._awoken) b.Message("OnDestroy");
				}
			foreach (Transform child in go.transform._children.ToArray()) Release(child.gameObject);
			foreach (Component c in go._components) c._destroyed = true;
			go._destroyed = true;
			Objects.Remove(go);
		}

		/// <summary>GetKeyDown(key) is true during the next frame.</summary>
		public static void PressKey(KeyCode key) => Input.Pending.Add(key);

		/// <summary>The mouse (button 0 held or not, position) from the next frame on.</summary>
		public static void SetMouse(bool held, Vector3 pos)
		{
			Input.PendingHeld = held;
			Input.PendingPosition = pos;
		}

		public static void Pause(bool paused) => SendToAll("OnApplicationPause", paused);

		public static void Focus(bool focused) => SendToAll("OnApplicationFocus", focused);

		internal static void SendToAll(string message, object arg)
		{
			foreach (MonoBehaviour b in LiveBehaviours())
				if (!b._destroyed && b._awoken) b.Message(message, arg);
		}

		/// <summary>Marks the hierarchy (a root object) as an asset: no frame loop, no Awake/OnEnable;
		/// Instantiate of it gives a live scene object.</summary>
		public static void MakePrefab(GameObject go)
		{
			bool was = go.IsLive;
			go._asset = true;
			if (was) GameObject.ActivationChanged(go, false);
		}
	}

	public static class Time
	{
		static double _time, _unscaledTime;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time => (float)_time;
		public static float unscaledTime => (float)_unscaledTime;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }

		internal static void Advance(float seconds)
		{
			frameCount++;
			unscaledDeltaTime = seconds;
			deltaTime = seconds * timeScale;
			_time += deltaTime;
			_unscaledTime += seconds;
		}

		internal static void Reset()
		{
			_time = _unscaledTime = 0;
			deltaTime = unscaledDeltaTime = 0;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	/// <summary>Keys and mouse as the host set them for this frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> Pending = new HashSet<KeyCode>();
		internal static bool PendingHeld;
		internal static Vector3 PendingPosition;
		static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();
		static bool _held, _wasHeld;

		public static Vector3 mousePosition { get; private set; }
		public static bool GetKeyDown(KeyCode key) => _down.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && _held && !_wasHeld;
		public static bool GetMouseButton(int button) => button == 0 && _held;

		internal static void Latch()
		{
			_down.Clear();
			_down.UnionWith(Pending);
			Pending.Clear();
			_wasHeld = _held;
			_held = PendingHeld;
			mousePosition = PendingPosition;
		}

		internal static void Reset()
		{
			Pending.Clear();
			_down.Clear();
			PendingHeld = _held = _wasHeld = false;
			PendingPosition = mousePosition = Vector3.zero;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}

	public class YieldInstruction { }

	/// <summary>A running coroutine; yields: null (next frame), WaitForSeconds (scaled time),
	/// WaitForSecondsRealtime and other CustomYieldInstructions, WaitForEndOfFrame.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour Owner;
		internal readonly IEnumerator Routine;
		internal bool Done;
		object _wait;
		int _frame;
		double _until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Owner = owner;
			Routine = routine;
		}

		internal void Stop()
		{
			Done = true;
			Owner._coroutines.Remove(this);
			EngineHost.Coroutines.Remove(this);
		}

		internal bool Ready(bool endOfFrame)
		{
			if (Done) return false;
			if (_wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || Time.frameCount <= _frame) return false;
			switch (_wait)
			{
				case WaitForSeconds _: return Time.time >= _until;
				case CustomYieldInstruction c: return !c.keepWaiting;
				default: return true;
			}
		}

		internal void Step()
		{
			if (!Routine.MoveNext())
			{
				Stop();
				return;
			}
			_wait = Routine.Current;
			_frame = Time.frameCount;
			if (_wait is WaitForSeconds w) _until = Time.time + w.m_Seconds;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>A yield that keeps the coroutine waiting while keepWaiting is true.</summary>
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float _until;
		public WaitForSecondsRealtime(float time) { _until = Time.unscaledTime + time; }
		public override bool keepWaiting => Time.unscaledTime < _until;
	}
}
