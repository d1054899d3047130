using UnityEngine;

/// <summary>
/// The backpack's minerals: one BackpackButtonScript a mineral the backpack holds (its btnID is
/// the MineralType), each with a sell and a throw-away button. A sale or a throw redraws the list.
/// </summary>
public class BackpackMineralsActions : TORVOROGridGuiPanelInterface
{
	public UILabel tvLoad;

	public override void onAwake(TORVOROData data)
	{
		createGridWith(Game.game().activeMinerals.Length, true);
	}

	protected override void OnCreateButton(GameObject newButton, int position)
	{
		newButton.name = "mineral_" + position;
		foreach (Transform child in newButton.transform)
		{
			if (child.name == "btnSell" || child.name == "btnThrow")
				child.name = child.name + "_" + position;
		}
		newButton.GetComponent<BackpackButtonScript>().initAs(position, this);
	}

	/// <summary>
	/// Only the minerals the backpack holds are listed.
	/// </summary>
	protected override void OnUpdateButton(GameObject updateButton, int position)
	{
		bool has = Game.game().activeMinerals[position] > 0;
		updateButton.SetActive(has);
		if (has)
			updateButton.GetComponent<BackpackButtonScript>().refresh();
	}

	public override void onShowUpdate()
	{
		updateGrid();
		tvLoad.text = Game.get().numberOfBackpackMinerals() + "/" + Game.game().activeMaxMineralsNumber;
	}

	public override void onNotifyFromButton(int btnID, int actionID)
	{
		onShowUpdate();
	}
}
