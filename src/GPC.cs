/// <summary>
/// Static holder of string constants for the game's ids: nine achievements covering character
/// unlocks, combos and scores, and one score leaderboard. Because they are const fields, their
/// values are compiled into every place that uses them.
/// </summary>
public static class GPC {
    public const string achievement_unlock_3_characters = "ACHIEVEMENT_UNLOCK_3_CHARACTERS_ID";
    public const string achievement_unlock_10_characters = "ACHIEVEMENT_UNLOCK_10_CHARACTERS_ID";
    public const string achievement_combo_x10 = "ACHIEVEMENT_COMBO_X10_ID";
    public const string leaderboard_score = "LEADERBOARD_SCORE_ID";
    public const string achievement_combo_x50 = "ACHIEVEMENT_COMBO_X50_ID";
    public const string achievement_score_1000 = "ACHIEVEMENT_SCORE_1000_ID";
    public const string achievement_unlock_1_character = "ACHIEVEMENT_UNLOCK_1_CHARACTER_ID";
    public const string achievement_score_500 = "ACHIEVEMENT_SCORE_500_ID";
    public const string achievement_combo_x5 = "ACHIEVEMENT_COMBO_X5_ID";
    public const string achievement_score_100 = "ACHIEVEMENT_SCORE_100_ID";
}
