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
	public BackpackMineralsActions mineralsTab;

	public TORVOROTabButtonScript tabBackpack;
	public TORVOROTabButtonScript tabItems;
	public TORVOROTabButtonScript tabFuel;
	public TORVOROTabButtonScript tabMissions;
	public TORVOROTabButtonScript tabMinerals;

	public static PanelMyShoopsActions create()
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

		useItemTemplate(mineralsTab, "NEWUI/BackpackMineralItem", typeof(BackpackButtonScript));
		wireShops();

		tabBar.guiViews = new TORVOROGuiPanelInterface[] { backpackTab, itemsTab, fuelTab, MissionsActions.create(), mineralsTab };
		attachHints();
		tabBar.tabButtons = new TORVOROTabButtonScript[] { tabBackpack, tabItems, tabFuel, tabMissions, tabMinerals };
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
	/// The fuel and missions tabs each get an info button (btnInfoFuel, btnInfoMissions) showing
	/// their hint from InfoTutorialController; the backpack and item tabs (btnInfoBackpack,
	/// btnInfoItems) show their own info.
	/// </summary>
	private void attachHints()
	{
		InfoTutorialController hints = GetComponent<InfoTutorialController>();
		if (hints == null)
			hints = gameObject.AddComponent<InfoTutorialController>();
		addInfoButton(fuelTab.transform, "btnInfoFuel", new EventDelegate(hints, "onShowFuelHint"));
		addInfoButton(tabBar.guiViews[3].transform, "btnInfoMissions", new EventDelegate(hints, "onShowTutorialForMission"));
		addInfoButton(backpackTab.transform, "btnInfoBackpack", new EventDelegate(backpackTab, "onClickedInfo"));
		addInfoButton(itemsTab.transform, "btnInfoItems", new EventDelegate(itemsTab, "onClickedInfo"));
	}

	private static void addInfoButton(Transform tab, string name, EventDelegate onClick)
	{
		GameObject btn = new GameObject(name);
		btn.transform.SetParent(tab);
		btn.transform.localScale = Vector3.one;
		EventDelegate.Add(btn.AddComponent<UIButton>().onClick, onClick);
	}

	/// <summary>
	/// The buttons the shop views wire: the fuel tab's two rows (0 repair, 1 fuel) buy with btnBuyLife
	/// and btnBuyFuel and refill from an ad with btnAdsBuy; an item of the shop buys on a click; a
	/// quick slot (slot_0 to slot_2) is emptied with its btnRemoveSlot_N.
	/// </summary>
	private void wireShops()
	{
		for (int i = 0; i < fuelTab.actions.Length; i++)
		{
			BuyFuelShopActions row = fuelTab.actions[i];
			row.typeId = i == 0 ? ProgressType.Life : ProgressType.Fuel;
			row.btnBuy.name = i == 0 ? "btnBuyLife" : "btnBuyFuel";
			row.btnBuy.addOnClickDelegate(row, "onBtnBuyClicked");
		}
		fuelTab.btnAdsBuy.name = "btnAdsBuy";
		UIButton ads = fuelTab.btnAdsBuy.GetComponent<UIButton>() ?? fuelTab.btnAdsBuy.AddComponent<UIButton>();
		EventDelegate.Set(ads.onClick, new EventDelegate(fuelTab, "onBtnAdsClicked"));

		UIButton buy = itemsTab.oneGridItem.GetComponent<UIButton>();
		EventDelegate.Set(buy.onClick, new EventDelegate(itemsTab.oneGridItem.GetComponent<ActionButtonBuyScript>(), "onRunAction"));

		for (int i = 0; i < backpackTab.btnSelectable.Length; i++)
		{
			ActionSelectedBtnScript slot = backpackTab.btnSelectable[i];
			slot.gameObject.name = "slot_" + i;
			slot.gameObject.SetActive(true);
			slot.deleteBtn.name = "btnRemoveSlot_" + i;
			UIButton remove = slot.deleteBtn.GetComponent<UIButton>() ?? slot.deleteBtn.AddComponent<UIButton>();
			EventDelegate.Set(remove.onClick, new EventDelegate(slot, "onClickedButton"));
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
