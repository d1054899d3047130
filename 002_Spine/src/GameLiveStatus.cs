/// <summary>
/// Implicit values are 0, 1 and 2, so default(GameLiveStatus) is Pause.
/// </summary>
public enum GameLiveStatus
{
	Pause,
	Run,
	Die
}
