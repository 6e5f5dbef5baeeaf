/// <summary>
/// Holds string constants named for achievements (points reached, skins unlocked, games played,
/// pine trees passed in a row) and one score leaderboard. Because each is a const, its value is
/// copied into any calling assembly when that assembly compiles, so editing one means rebuilding
/// the callers. Callers get the values exactly as written, since nothing in this class checks their
/// format.
/// </summary>
public static class GPGSIds
{
    public const string achievement_15000_points = "YOUR_ACHIEVEMENT_15000_POINTS_ID";
    public const string achievement_unlock_5_skins = "YOUR_ACHIEVEMENT_UNLOCK_5_SKINS_ID";
    public const string achievement_unlock_all_skins = "YOUR_ACHIEVEMENT_UNLOCK_ALL_SKINS_ID";
    public const string achievement_5000_points = "YOUR_ACHIEVEMENT_5000_POINTS_ID";
    public const string achievement_10000_points = "YOUR_ACHIEVEMENT_10000_POINTS_ID";
    public const string achievement_play_500_games = "YOUR_ACHIEVEMENT_PLAY_500_GAMES_ID";
    public const string achievement_continuously_through_100_pine_trees = "YOUR_ACHIEVEMENT_THROUGH_100_PINE_TREES_ID";
    public const string achievement_3000_points = "YOUR_ACHIEVEMENT_3000_POINTS_ID";
    public const string achievement_play_1000_games = "YOUR_ACHIEVEMENT_PLAY_1000_GAMES_ID";
    public const string achievement_continuously_through_500_pine_trees = "YOUR_ACHIEVEMENT_THROUGH_500_PINE_TREES_ID";
    public const string achievement_unlock_10_skins = "YOUR_ACHIEVEMENT_UNLOCK_10_SKINS_ID";
    public const string achievement_continuously_through_50_pine_trees = "YOUR_ACHIEVEMENT_THROUGH_50_PINE_TREES_ID";
    public const string achievement_continuously_through_200_pine_trees = "YOUR_ACHIEVEMENT_THROUGH_200_PINE_TREES_ID";
    public const string leaderboard_score = "YOUR_LEADERBOARD_SCORE_ID";
}
