namespace FENBENOR
{
	/// <summary>
	/// Carries one optional value to a pushed screen. OrDefault gives the value when it is a T,
	/// else the fallback.
	/// </summary>
	public struct ScreenParams
	{
		object _data;

		public ScreenParams(object data)
		{
			_data = data;
		}

		public T OrDefault<T>(T defaultValue)
		{
			return _data is T ? (T)_data : defaultValue;
		}
	}
}
