/// <summary>
/// Callback type with one bool, wasLoading, that returns nothing.
/// </summary>
public delegate void OnFinishLoadingSaving (bool wasLoading);
