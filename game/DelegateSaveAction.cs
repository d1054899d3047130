/// <summary>
/// Same shape as DelegateLoadAction: one bool, wasSuccess, and no result.
/// </summary>
public delegate void DelegateSaveAction(bool wasSuccess);
