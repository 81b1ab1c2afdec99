using System;
using UnityEngine;

namespace FENBENOR
{
	/// <summary>
	/// Receives the AppLovin SDK's messages (sent to this GameObject by name) and passes them on.
	/// </summary>
	public class AppLovinListener : MonoBehaviour
	{
		public event Action<string> OnEvent;

		void onAppLovinEventReceived(string ev)
		{
			if (OnEvent != null)
			{
				OnEvent(ev);
			}
		}
	}
}
