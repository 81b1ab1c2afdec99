/*
 * Both calls check SocialLogin.SignedIn first and otherwise return silently, so a score reached
 * while signed out is dropped and never stored for later.
 */
using UnityEngine;

namespace FENBENOR
{
	/// <summary>
	/// One Google Play leaderboard, used only while the player is signed in.
	/// </summary>
	public class AndroidLeaderboards : ILeaderboards
	{
		SocialLogin _socialLogin;
		string _leaderboardId;
		ILogger _logger;

		public AndroidLeaderboards(SocialLogin socialLogin, string leaderboardId, ILogger logger)
		{
			_socialLogin = socialLogin;
			_leaderboardId = leaderboardId;
			_logger = logger;
		}

		public void Display()
		{
			if (_socialLogin.SignedIn)
			{
				Social.ShowLeaderboardUI();
			}
		}

		public void ReportScore(long score)
		{
			if (_socialLogin.SignedIn)
			{
				// Reports to the id given at construction; the callback only logs the outcome, so
				// a failed report shows up nowhere but the logger.
				Social.ReportScore(score, _leaderboardId, success => _logger.Log("Score " + score + (success ? " reported" : " not reported")));
			}
		}
	}
}
