using System;
using System.Collections.Generic;

namespace FENBENOR
{
	/// <summary>
	/// Stack of the registered screens. Pushing an opaque screen hides the screens that were
	/// visible under it, and popping it shows them again. OnPush is raised after each push, as the
	/// pushed screen goes on top.
	/// </summary>
	public class ScreenStack
	{
		public Action<ScreenStack> OnPush;

		ScreenData[] _screens;
		List<ScreenData> _stack = new List<ScreenData>();

		public ScreenStack(ScreenData[] screens, Coroutines coroutines)
		{
			_screens = screens;
		}

		public IEnumerable<IScreen> Screens()
		{
			foreach (var data in _screens)
			{
				yield return data.Screen;
			}
		}

		public void Push(ScreenId id, ScreenParams paramz = default(ScreenParams))
		{
			var data = Array.Find(_screens, s => s.Id.Equals(id));
			if (data.Properties.OnTopOpaque)
			{
				foreach (var visible in Visible())
				{
					visible.Screen.BecameHidden();
				}
			}
			_stack.Add(data);
			// Raised before AddedToStack, so a screen that pushes another one from there is still
			// the top that the listener sees.
			if (OnPush != null)
			{
				OnPush(this);
			}
			data.Screen.AddedToStack(paramz);
		}

		public void Pop()
		{
			var top = Top();
			_stack.RemoveAt(_stack.Count - 1);
			top.Screen.RemovedFromStack();
			if (top.Properties.OnTopOpaque)
			{
				foreach (var visible in Visible())
				{
					visible.Screen.BecameVisible();
				}
			}
		}

		public void PopUntil(ScreenId id)
		{
			while (!Top().Id.Equals(id))
			{
				Pop();
			}
		}

		public ScreenData Top()
		{
			return _stack[_stack.Count - 1];
		}

		public IScreen Get(ScreenId id)
		{
			return Array.Find(_screens, s => s.Id.Equals(id)).Screen;
		}

		/// <summary>
		/// The screens the player sees: from the topmost opaque one up to the top.
		/// </summary>
		List<ScreenData> Visible()
		{
			int first = Math.Max(_stack.FindLastIndex(s => s.Properties.OnTopOpaque), 0);
			return _stack.GetRange(first, _stack.Count - first);
		}
	}
}
