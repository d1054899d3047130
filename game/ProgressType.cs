/// <summary>
/// Three implicit values 0 to 2, with Life as the default.
/// </summary>
public enum ProgressType
{
	Life,
	Fuel,
	Boss
}
