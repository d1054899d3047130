/// <summary>
/// Byte-backed values 1 to 3 and no 0 member, so the zero default is none of them.
/// </summary>
public enum TASK_STATUS : byte
{
	TASK_UNAVAILABLE = 1,

	TASK_IN_PROGRESS,

	TASK_FINISHED
}
