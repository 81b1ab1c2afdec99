/*
 * Contract for showing leaderboards and reporting a score as a long.
 */
namespace FENBENOR
{
	public interface ILeaderboards
	{
		void Display();
		void ReportScore(long score);
	}
}
