/// <summary>
/// Callback with one untyped object argument that receivers must cast, returning nothing.
/// </summary>
public delegate void DelegateOnFinishAction(object returnData);
