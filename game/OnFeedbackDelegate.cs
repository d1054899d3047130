/// <summary>
/// Returns a string to its invoker, and when handlers are combined the invoker gets only the last
/// handler's string.
/// </summary>
public delegate string OnFeedbackDelegate();
