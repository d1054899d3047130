using UnityEngine;

/// <summary>
/// Has no members beyond TORVOROGuiPanelInterface.
/// </summary>
public class SmallLanguagePanelActions : TORVOROGuiPanelInterface 
{
}
