/// <summary>
/// Callback type with one bool, wasSuccess, that returns nothing.
/// </summary>
public delegate void DelegateLoadAction(bool wasSuccess);
