using System.Collections;
using UnityEngine;

namespace FENBENOR
{
	/// <summary>
	/// Runs coroutines on a host behaviour, so they keep running while the caller's own object is
	/// inactive. Stopping a null routine does nothing.
	/// </summary>
	public class Coroutines
	{
		MonoBehaviour _host;

		public Coroutines(MonoBehaviour host)
		{
			_host = host;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return _host.StartCoroutine(routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				_host.StopCoroutine(routine);
			}
		}
	}
}
