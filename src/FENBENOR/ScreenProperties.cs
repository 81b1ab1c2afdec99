namespace FENBENOR
{
	/// <summary>
	/// An opaque screen hides the screens under it; a screen that handles the back button is popped
	/// by it.
	/// </summary>
	public struct ScreenProperties
	{
		public ScreenProperties(bool onTopOpaque, bool handlesBackButton)
		{
			OnTopOpaque = onTopOpaque;
			HandlesBackButton = handlesBackButton;
		}

		public bool OnTopOpaque { get; private set; }

		public bool HandlesBackButton { get; private set; }
	}
}
