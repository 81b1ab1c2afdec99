namespace FENBENOR
{
	/// <summary>
	/// An achievement's ids on the two stores.
	/// </summary>
	public struct AchievementId
	{
		public string AndroidId;
		public string IOSId;
	}
}
