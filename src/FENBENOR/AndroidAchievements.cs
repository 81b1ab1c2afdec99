using UnityEngine;

namespace FENBENOR
{
	/// <summary>
	/// Google Play achievements, completed by their Android id while the player is signed in.
	/// </summary>
	public class AndroidAchievements : IAchievements
	{
		SocialLogin _socialLogin;

		public AndroidAchievements(SocialLogin socialLogin)
		{
			_socialLogin = socialLogin;
		}

		public void Complete(AchievementId id)
		{
			if (_socialLogin.SignedIn)
			{
				Social.ReportProgress(id.AndroidId, 100.0, success => { });
			}
		}

		public void Display()
		{
			if (_socialLogin.SignedIn)
			{
				Social.ShowAchievementsUI();
			}
		}
	}
}
