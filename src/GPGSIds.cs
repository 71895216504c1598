/// <summary>
/// Holds string constants for five achievement IDs and one leaderboard ID, so that callers refer to
/// each one by its constant name instead of by a literal.
/// </summary>
public static class GPGSIds {
    public const string achievement_5 = "YOUR_ACHIEVEMENT_5_ID";
    public const string leaderboard_bullets = "YOUR_LEADERBOARD_BULLETS_ID";
    public const string achievement_1 = "YOUR_ACHIEVEMENT_1_ID";
    public const string achievement_2 = "YOUR_ACHIEVEMENT_2_ID";
    public const string achievement_3 = "YOUR_ACHIEVEMENT_3_ID";
    public const string achievement_4 = "YOUR_ACHIEVEMENT_4_ID";
};
