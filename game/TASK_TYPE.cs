/// <summary>
/// Byte-backed values 1 to 3 and no 0 member, so default(TASK_TYPE) is unnamed.
/// </summary>
public enum TASK_TYPE : byte
{
	TASK_COLLECT_ACHIEVE = 1,

	TASK_REWARDS,

	TASK_UNLOCK
}
