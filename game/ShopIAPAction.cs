using UnityEngine;

/// <summary>
/// The diamond shop opened from the menu panels: the same shop as IAPMainPanel under its own prefab.
/// </summary>
public class ShopIAPAction : IAPMainPanel
{
	public static ShopIAPAction create()
	{
		return TORVOROGuiPanelInterface.create<ShopIAPAction>("NEWUI/ShopIAPAction", "ShopIAPAction");
	}
}
