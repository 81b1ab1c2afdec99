/*
 * Minimal logging contract that takes a single message string.
 */
namespace FENBENOR
{
	public interface ILogger
	{
		void Log(string message);
	}
}
