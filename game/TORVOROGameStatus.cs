/// <summary>
/// GameUnstarted is 3, so default(TORVOROGameStatus) is GamePause, not unstarted.
/// </summary>
public enum TORVOROGameStatus{
	GamePause,
	GameRun,
	GameEnd,
	GameUnstarted
}
