/// <summary>
/// Same shape as RunOnThread: no arguments and no result.
/// </summary>
public delegate void RunOnThreadFinish ();
