namespace FENBENOR
{
	/// <summary>
	/// A screen registered with the stack, with its id and properties.
	/// </summary>
	public struct ScreenData
	{
		public ScreenData(ScreenId id, IScreen screen, ScreenProperties properties)
		{
			Id = id;
			Screen = screen;
			Properties = properties;
		}

		public ScreenId Id { get; private set; }

		public IScreen Screen { get; private set; }

		public ScreenProperties Properties { get; private set; }
	}
}
