using UnityEngine;

/// <summary>
/// Has no members beyond GuiPanelInterface.
/// </summary>
public class SmallLanguagePanelActions : GuiPanelInterface 
{
}
