/// <summary>
/// Callback receiving the complete file contents as one byte array.
/// </summary>
public delegate void RunOnDownloadedFile (byte[] fullFile);
