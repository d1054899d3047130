/// <summary>
/// Takes the current time in minutes and returns a long computed by the handler.
/// </summary>
public delegate long LocalNotifyCheckingDelegate(long nowTimeInMinutes);
