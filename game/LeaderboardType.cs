/// <summary>
/// Four leaderboard kinds numbered 0 to 3, with TYPE_HEIGHT as the default.
/// </summary>
public enum LeaderboardType{
	TYPE_HEIGHT=0,
	TYPE_MONEY=1,
	TYPE_SCORE=2,
	TYPE_DIAMOND=3
}
