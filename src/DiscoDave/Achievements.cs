/*
 * Declares nine shared achievement identifiers, each an AchievementId carrying one Android id
 * string and one iOS id string, so game code can pass a single value and let the platform-specific
 * id be picked from it. They fall into three groups of three: score, combo and unlock-count tiers.
 */
using FENBENOR;

namespace DiscoDave
{
	public static class Achievements
	{
        /// <summary>
        /// Score tiers; each iOS id follows the pattern achievements.score plus the number in the
        /// field name.
        /// </summary>
        public static AchievementId Score100 = new AchievementId()
        {
	        AndroidId = "ANDROID_ACHIEVEMENT_ID_SCORE100",
	        IOSId = "achievements.score100"
        };

        public static AchievementId Score500 = new AchievementId()
        {
	        AndroidId = "ANDROID_ACHIEVEMENT_ID_SCORE500",
	        IOSId = "achievements.score500"
        };

        public static AchievementId Score1000 = new AchievementId()
        {
	        AndroidId = "ANDROID_ACHIEVEMENT_ID_SCORE1000",
	        IOSId = "achievements.score1000"
        };

        /// <summary>
        /// Combo tiers; the field names use ComboX but both ids drop the X, e.g.
        /// achievements.combo5.
        /// </summary>
        public static AchievementId ComboX5 = new AchievementId()
        {
	        AndroidId = "ANDROID_ACHIEVEMENT_ID_COMBO5",
	        IOSId = "achievements.combo5"
        };

        public static AchievementId ComboX10 = new AchievementId()
        {
	        AndroidId = "ANDROID_ACHIEVEMENT_ID_COMBO10",
	        IOSId = "achievements.combo10"
        };

        public static AchievementId ComboX50 = new AchievementId()
        {
	        AndroidId = "ANDROID_ACHIEVEMENT_ID_COMBO50",
	        IOSId = "achievements.combo50"
        };

        /// <summary>
        /// Unlock-count tiers; the fields are named Unlocked but the ids use unlock, e.g.
        /// ANDROID_ACHIEVEMENT_ID_UNLOCK3.
        /// </summary>
        public static AchievementId Unlocked1 = new AchievementId()
        {
	        AndroidId = "ANDROID_ACHIEVEMENT_ID_UNLOCK1",
	        IOSId = "achievements.unlock1"
        };

        public static AchievementId Unlocked3 = new AchievementId()
        {
	        AndroidId = "ANDROID_ACHIEVEMENT_ID_UNLOCK3",
	        IOSId = "achievements.unlock3"
        };

        public static AchievementId Unlocked10 = new AchievementId()
        {
	        AndroidId = "ANDROID_ACHIEVEMENT_ID_UNLOCK10",
	        IOSId = "achievements.unlock10"
        };
	}
}
