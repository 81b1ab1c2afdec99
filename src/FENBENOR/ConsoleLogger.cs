using UnityEngine;

namespace FENBENOR
{
	/// <summary>
	/// Writes each message to the Unity console.
	/// </summary>
	public class ConsoleLogger : ILogger
	{
		public void Log(string message)
		{
			Debug.Log(message);
		}
	}
}
