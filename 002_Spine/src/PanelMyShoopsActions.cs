using UnityEngine;

/// <summary>
/// The backpack and shops panel, one tab each: 0 the backpack (items on the quick slots), 1 the
/// item shop, 2 fuel and repair, 3 the missions. Tabs are chosen with openTab or the tab buttons.
/// </summary>
public class PanelMyShoopsActions : TORVOROGuiPanelInterface
{
	public BackpackSelectableActions backpackTab;
	public BuyActionsShopActions itemsTab;
	public BuyFuelShopMainActions fuelTab;

	public TORVOROTabButtonScript tabBackpack;
	public TORVOROTabButtonScript tabItems;
	public TORVOROTabButtonScript tabFuel;
	public TORVOROTabButtonScript tabMissions;

	public static new PanelMyShoopsActions create()
	{
		return TORVOROGuiPanelInterface.create<PanelMyShoopsActions>("NEWUI/PanelMyShoopsActions", "PanelMyShoopsActions");
	}

	/// <summary>
	/// The missions tab is the missions panel itself. Each tab button is tapped through its
	/// UIButton and selects its tab.
	/// </summary>
	public override void onAwake(TORVOROData data)
	{
		useItemTemplate(backpackTab, "NEWUI/ActionBackpackSelectableItem", typeof(ActionBackpackSelectableScript));
		useItemTemplate(itemsTab, "NEWUI/ActionBuyItem", typeof(ActionButtonBuyScript));
		if (itemsTab.oneBottomItem.GetComponent<ActionNumberScript>() == null)
			itemsTab.oneBottomItem = copyOf("NEWUI/ActionNumberItem", itemsTab.transform);
		for (int i = 0; i < backpackTab.btnSelectable.Length; i++)
		{
			if (backpackTab.btnSelectable[i].GetComponent<TORVOROButton>() == null)
				backpackTab.btnSelectable[i] = copyOf("NEWUI/ActionSelectedItem", backpackTab.transform).GetComponent<ActionSelectedBtnScript>();
		}

		tabBar.guiViews = new TORVOROGuiPanelInterface[] { backpackTab, itemsTab, fuelTab, MissionsActions.create() };
		tabBar.tabButtons = new TORVOROTabButtonScript[] { tabBackpack, tabItems, tabFuel, tabMissions };
		for (int i = 0; i < tabBar.tabButtons.Length; i++)
		{
			TORVOROTabButtonScript tab = tabBar.tabButtons[i];
			tab.initAsTabButton(i, false, delegate (int tabBarId, bool state) { openTab(tabBarId); });
			UIButton btn = tab.GetComponent<UIButton>();
			if (btn == null)
				btn = tab.gameObject.AddComponent<UIButton>();
			EventDelegate.Add(btn.onClick, new EventDelegate(tab, "changeButtonState"));
		}
	}

	/// <summary>
	/// A grid tab whose item template lacks its item script gets the item prefab instead; so do
	/// quick slots without their button.
	/// </summary>
	private void useItemTemplate(TORVOROGridGuiPanelInterface tab, string path, System.Type itemType)
	{
		if (tab.oneGridItem != null && tab.oneGridItem.GetComponent(itemType) != null)
			return;
		tab.oneGridItem = copyOf(path, tab.transform);
	}

	private GameObject copyOf(string path, Transform parent)
	{
		GameObject item = Instantiate(Resources.Load(path, typeof(GameObject))) as GameObject;
		item.transform.SetParent(parent);
		item.transform.localScale = Vector3.one;
		item.SetActive(false);
		return item;
	}
}
