using System;
using System.Collections.Generic;
using UnityEngine;

namespace FENBENOR
{
	/// <summary>
	/// Runs actions queued from any thread on the main thread, in the next Update.
	/// </summary>
	public class MainThreadDispatcher : MonoBehaviour
	{
		readonly Queue<Action> _actions = new Queue<Action>();

		public void Enqueue(Action action)
		{
			lock (_actions)
			{
				_actions.Enqueue(action);
			}
		}

		void Update()
		{
			while (true)
			{
				Action action;
				lock (_actions)
				{
					if (_actions.Count == 0)
					{
						return;
					}
					action = _actions.Dequeue();
				}
				action();
			}
		}
	}
}
