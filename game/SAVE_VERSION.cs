/// <summary>
/// DIGGER_1 is the only member, with value 5, so no member is 0.
/// </summary>
public enum SAVE_VERSION
{
	DIGGER_1=5
}
