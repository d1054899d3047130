/// <summary>
/// DIG_NONE is -1, so default(DIG_DIRECTION) is DIG_DOWN (0), not DIG_NONE.
/// </summary>
public enum DIG_DIRECTION
{
	DIG_NONE=-1,
	DIG_DOWN=0,
	DIG_LEFT=1,
	DIG_RIGHT=2,
}
