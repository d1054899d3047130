using System;

/// <summary>
/// The game's other settings, saved as "otherSvg" by TORVOROFilesUtils beside the framework's
/// files.
/// </summary>
[Serializable]
public class OtherSettings : TORVOROSavable
{
}
