/// <summary>
/// Four message kinds with explicit values 0 to 3, so default(ActionTextType) is ACTION_NORMAL.
/// </summary>
public enum ActionTextType
{
	ACTION_NORMAL=0,
	ACTION_ERROR=1,
	ACTION_INFO=2,
	ACTION_MINERAL=3,
}
