/// <summary>
/// logNone is 0 and the default, logAll is 1, then warning 2 and error 3.
/// </summary>
public enum TORVOROLogLevel
{
	logNone=0,
	logAll=1,
	logWarning=2,
	logError=3
}
