// A plain stand-in of Unity's events (UnityEngine.Events) for running the game's scripts without
// Unity: listeners added at run time, called in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase { }

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> _calls = new List<UnityAction>();

		public void AddListener(UnityAction call) => _calls.Add(call);

		public void Invoke()
		{
			foreach (UnityAction call in _calls.ToArray()) call();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> _calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) => _calls.Add(call);

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in _calls.ToArray()) call(arg0);
		}
	}
}
