/// <summary>
/// Callback type with one bool, success, that returns nothing.
/// </summary>
public delegate void DelegateOnFinishBuying(bool success);
