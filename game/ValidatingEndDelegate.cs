/// <summary>
/// Callback type with one bool, isValid, that returns nothing.
/// </summary>
public delegate void ValidatingEndDelegate (bool isValid);
