// Stand-in for UM_Leaderboard, UM_Score and UM_LeaderboardResult (Stan's Assets Ultimate Mobile; not
// rebuilt): a leaderboard kept in memory with each player's best submitted score.
using System.Collections.Generic;

public class UM_Score
{
	private readonly UM_Player player;
	private long score;

	public UM_Score(UM_Player player, long score)
	{
		this.player = player;
		this.score = score;
	}

	public UM_Player Player
	{
		get { return player; }
	}

	public long LongScore
	{
		get { return score; }
		internal set { score = value; }
	}

	/// <summary>1 for the best score of the leaderboard.</summary>
	public int Rank { get; internal set; }
}

public class UM_Leaderboard
{
	private readonly string id;
	private readonly List<UM_Score> scores = new List<UM_Score>();

	public UM_Leaderboard(string id)
	{
		this.id = id;
	}

	public string Id
	{
		get { return id; }
	}

	/// <summary>Keeps the better of the player's kept score and the new one.</summary>
	internal void Submit(UM_Player player, long score)
	{
		UM_Score kept = GetScoreByPlayerId(player.PlayerId);
		if (kept == null)
			scores.Add(new UM_Score(player, score));
		else if (score > kept.LongScore)
			kept.LongScore = score;
		scores.Sort((a, b) => b.LongScore.CompareTo(a.LongScore));
		for (int i = 0; i < scores.Count; i++)
			scores[i].Rank = i + 1;
	}

	/// <summary>The kept scores, best first. Time span and collection do not narrow a local board.</summary>
	public List<UM_Score> GetScoresList(UM_TimeSpan timeSpan, UM_CollectionType collection)
	{
		return new List<UM_Score>(scores);
	}

	private UM_Score GetScoreByPlayerId(string playerId)
	{
		foreach (UM_Score s in scores) {
			if (s.Player.PlayerId == playerId)
				return s;
		}
		return null;
	}
}

public class UM_LeaderboardResult
{
	private readonly UM_Leaderboard leaderboard;
	private readonly bool succeeded;

	public UM_LeaderboardResult(UM_Leaderboard leaderboard, bool succeeded)
	{
		this.leaderboard = leaderboard;
		this.succeeded = succeeded;
	}

	public UM_Leaderboard Leaderboard
	{
		get { return leaderboard; }
	}

	public bool IsSucceeded
	{
		get { return succeeded; }
	}

	public bool IsFailed
	{
		get { return !succeeded; }
	}
}
