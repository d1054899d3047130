/// <summary>
/// Callback type taking one bool, success, and returning nothing.
/// </summary>
public delegate void AdsDelegateEndRewardAds (bool success);
