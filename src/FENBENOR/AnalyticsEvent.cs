using System.Collections.Generic;

namespace FENBENOR
{
	/// <summary>
	/// A named event with its parameters, built up with Add before it is logged.
	/// </summary>
	public class AnalyticsEvent
	{
		public AnalyticsEvent(string name)
		{
			Name = name;
			Data = new Dictionary<string, object>();
		}

		public string Name { get; private set; }

		public Dictionary<string, object> Data { get; private set; }

		public void Add(string key, string value)
		{
			Data[key] = value;
		}

		public void Add(string key, int value)
		{
			Data[key] = value;
		}
	}
}
