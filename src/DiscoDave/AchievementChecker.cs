using System;
using FENBENOR;

namespace DiscoDave
{
    /// <summary>
    /// Completes an achievement when its condition holds for the subject checked.
    /// </summary>
    public class AchievementChecker<T>
    {
        private AchievementId _achievement;
        private Func<T, bool> _condition;

        public AchievementChecker(AchievementId achievement, Func<T, bool> condition)
        {
            _achievement = achievement;
            _condition = condition;
        }

        public void Check(IAchievements achievements, T subject)
        {
            if (_condition(subject))
            {
                achievements.Complete(_achievement);
            }
        }
    }
}
