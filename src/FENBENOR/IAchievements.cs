/*
 * Contract for completing achievements by id and for showing the achievements view.
 */
namespace FENBENOR
{
	public interface IAchievements
	{
		void Complete(AchievementId id);
		void Display();
	}
}
