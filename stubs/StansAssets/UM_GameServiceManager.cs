// Stand-in for UM_GameServiceManager (Stan's Assets Ultimate Mobile; not rebuilt): a local game
// service. It starts signed out; Connect signs in at once as a local player named after the user of
// this machine. Submitted scores and unlocked achievements are kept in memory; the leaderboards and
// achievements screens are printed.
using System;
using System.Collections.Generic;
using SA.Common.Pattern;

public class UM_GameServiceManager : Singleton<UM_GameServiceManager>
{
	public static event Action OnPlayerConnected = delegate { };
	public static event Action OnPlayerDisconnected = delegate { };
	public static event Action<UM_LeaderboardResult> ActionScoresListLoaded = delegate { };

	private UM_ConnectionState state = UM_ConnectionState.DISCONNECTED;
	private UM_Player player;
	private readonly Dictionary<string, UM_Player> players = new Dictionary<string, UM_Player>();
	private readonly Dictionary<string, UM_Leaderboard> leaderboards = new Dictionary<string, UM_Leaderboard>();
	private readonly HashSet<string> unlockedAchievements = new HashSet<string>();

	public UM_ConnectionState ConnectionSate
	{
		get { return state; }
	}

	public bool IsConnected
	{
		get { return state == UM_ConnectionState.CONNECTED; }
	}

	/// <summary>The signed-in player, or null when signed out.</summary>
	public UM_Player Player
	{
		get { return player; }
	}

	public void Connect()
	{
		if (IsConnected)
			return;
		string name = Environment.UserName;
		if (string.IsNullOrEmpty(name))
			name = "Player";
		player = new UM_Player("local-" + name, name);
		players[player.PlayerId] = player;
		state = UM_ConnectionState.CONNECTED;
		Console.WriteLine("Game services: signed in as " + name);
		OnPlayerConnected();
	}

	public void Disconnect()
	{
		if (!IsConnected)
			return;
		player = null;
		state = UM_ConnectionState.DISCONNECTED;
		Console.WriteLine("Game services: signed out");
		OnPlayerDisconnected();
	}

	public UM_Player GetPlayer(string playerId)
	{
		UM_Player found;
		return playerId != null && players.TryGetValue(playerId, out found) ? found : null;
	}

	/// <summary>The leaderboard with this id; an unknown id gives a new empty one.</summary>
	public UM_Leaderboard GetLeaderboard(string leaderboardId)
	{
		UM_Leaderboard board;
		if (!leaderboards.TryGetValue(leaderboardId, out board)) {
			board = new UM_Leaderboard(leaderboardId);
			leaderboards[leaderboardId] = board;
		}
		return board;
	}

	/// <summary>Keeps the signed-in player's score; ignored when signed out.</summary>
	public void SubmitScore(string leaderboardId, long score)
	{
		if (!IsConnected)
			return;
		GetLeaderboard(leaderboardId).Submit(player, score);
	}

	/// <summary>Fills the leaderboard from the kept scores, then raises ActionScoresListLoaded (failed when signed out).</summary>
	public void LoadPlayerCenteredScores(string leaderboardId, int maxResults, UM_TimeSpan timeSpan, UM_CollectionType collection)
	{
		UM_Leaderboard board = GetLeaderboard(leaderboardId);
		ActionScoresListLoaded(new UM_LeaderboardResult(board, IsConnected));
	}

	public void UnlockAchievement(string achievementId)
	{
		if (!IsConnected)
			return;
		unlockedAchievements.Add(achievementId);
	}

	public bool IsAchievementUnlocked(string achievementId)
	{
		return unlockedAchievements.Contains(achievementId);
	}

	/// <summary>Prints every kept leaderboard with its scores, best first.</summary>
	public void ShowLeaderBoardsUI()
	{
		if (!IsConnected) {
			Console.WriteLine("Game services: leaderboards need a sign-in");
			return;
		}
		Console.WriteLine("Game services: leaderboards" + (leaderboards.Count == 0 ? " - no scores" : string.Empty));
		foreach (UM_Leaderboard board in leaderboards.Values) {
			foreach (UM_Score score in board.GetScoresList(UM_TimeSpan.ALL_TIME, UM_CollectionType.PUBLIC))
				Console.WriteLine("  " + board.Id + ": " + score.Rank + ". " + score.Player.Name + " " + score.LongScore);
		}
	}

	/// <summary>Prints every achievement the game registered, unlocked or locked.</summary>
	public void ShowAchievementsUI()
	{
		if (!IsConnected) {
			Console.WriteLine("Game services: achievements need a sign-in");
			return;
		}
		Console.WriteLine("Game services: achievements");
		foreach (UM_Achievement a in UltimateMobileSettings.Instance.Achievements)
			Console.WriteLine("  " + a.id + ": " + (IsAchievementUnlocked(a.id) ? "unlocked" : "locked"));
	}
}
