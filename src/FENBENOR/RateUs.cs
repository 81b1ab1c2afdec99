using UnityEngine;

namespace FENBENOR
{
	/// <summary>
	/// Sends the player to the game's store page.
	/// </summary>
	public class RateUs
	{
		string _storeUrl;

		public RateUs(string storeUrl)
		{
			_storeUrl = storeUrl;
		}

		public void Redirect()
		{
			Application.OpenURL(_storeUrl);
		}
	}
}
