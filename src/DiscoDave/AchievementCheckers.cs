/*
 * Pairs each achievement with a test on a status object: six test GameStatus score and combo
 * thresholds, and three test the count of unlocked characters.
 */
namespace DiscoDave
{
    public static class AchievementCheckers
    {
        /// <summary>
        /// Each threshold is inclusive, so a score of exactly 100 passes Score100, and a score of
        /// 1000 passes all three score checkers at once.
        /// </summary>
        public static AchievementChecker<GameStatus> Score100 =
            new AchievementChecker<GameStatus>(Achievements.Score100, x => x.Score >= 100);

        public static AchievementChecker<GameStatus> Score500 =
            new AchievementChecker<GameStatus>(Achievements.Score500, x => x.Score >= 500);

        public static AchievementChecker<GameStatus> Score1000 =
            new AchievementChecker<GameStatus>(Achievements.Score1000, x => x.Score >= 1000);

        public static AchievementChecker<GameStatus> ComboX5 =
            new AchievementChecker<GameStatus>(Achievements.ComboX5, x => x.Combo >= 5);

        public static AchievementChecker<GameStatus> ComboX10 =
            new AchievementChecker<GameStatus>(Achievements.ComboX10, x => x.Combo >= 10);

        public static AchievementChecker<GameStatus> ComboX50 =
            new AchievementChecker<GameStatus>(Achievements.ComboX50, x => x.Combo >= 50);

        /// <summary>
        /// The count thresholds are one above the number in each achievement's name: Unlocked1
        /// needs 2, Unlocked3 needs 4 and Unlocked10 needs 11.
        /// </summary>
        public static AchievementChecker<CharacterUnlocker> Unlocked1Character =
            new AchievementChecker<CharacterUnlocker>(Achievements.Unlocked1, x => x.UnlockedCharacterCount() >= 2);

        public static AchievementChecker<CharacterUnlocker> Unlocked3Characters =
            new AchievementChecker<CharacterUnlocker>(Achievements.Unlocked3, x => x.UnlockedCharacterCount() >= 4);

        public static AchievementChecker<CharacterUnlocker> Unlocked10Characters =
            new AchievementChecker<CharacterUnlocker>(Achievements.Unlocked10, x => x.UnlockedCharacterCount() >= 11);
    }
}
