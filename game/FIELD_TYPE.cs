/// <summary>
/// FIELD_EMPTY is -1, so default(FIELD_TYPE) is FIELD_FULL (0), not empty.
/// </summary>
public enum FIELD_TYPE
{
	FIELD_EMPTY=-1,
	FIELD_FULL=0,
	FIELD_DESTROY=1,
}
