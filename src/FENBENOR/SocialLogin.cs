using UnityEngine;

namespace FENBENOR
{
	/// <summary>
	/// Signs the player in to the platform's social service and keeps whether they are signed in.
	/// </summary>
	public class SocialLogin
	{
		public bool SignedIn { get; private set; }

		public void TryAuthenticate()
		{
			Social.localUser.Authenticate(success => SignedIn = success);
		}

		/// <summary>
		/// The player may sign out from the service's own UI, so this reads the state again.
		/// </summary>
		public void CheckSignedIn()
		{
			SignedIn = Social.localUser.authenticated;
		}
	}
}
