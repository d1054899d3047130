/// <summary>
/// Implicit values start at 0, so default(GameLiveStatus) is Pause.
/// </summary>
public enum GameLiveStatus
{
	Pause,
	Run,
	Die,
	Idle,
	Start
}
