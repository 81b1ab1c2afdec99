namespace FENBENOR
{
	/// <summary>
	/// Names a screen. Two ids with the same name are equal, and ToString gives the name.
	/// </summary>
	public class ScreenId
	{
		string _name;

		public ScreenId(string name)
		{
			_name = name;
		}

		public override bool Equals(object obj)
		{
			var other = obj as ScreenId;
			return other != null && other._name == _name;
		}

		public override int GetHashCode()
		{
			return _name.GetHashCode();
		}

		public override string ToString()
		{
			return _name;
		}
	}
}
