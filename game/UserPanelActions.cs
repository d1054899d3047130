using UnityEngine;

/// <summary>
/// The user panel: the digger's level and the score table of this game against the records, and
/// the upgrade list, one UpgradePartScript a machine part (part_0 to part_9). A new digger level
/// shows its model spinning in (NewPlayerUnlockShowPlayerScript).
/// </summary>
public class UserPanelActions : TORVOROGuiPanelInterface
{
	public ScoreTableScript scoreTable;
	public ChoosePlayerForLevelScript playerImage;
	public UILabel tvLevel;
	public UIGrid partsGrid;
	public NewPlayerUnlockShowPlayerScript newDigger;

	private UpgradePartScript[] parts;

	public static UserPanelActions create()
	{
		return TORVOROGuiPanelInterface.create<UserPanelActions>("NEWUI/UserPanelActions", "UserPanelActions");
	}

	public override void onAwake(TORVOROData data)
	{
		parts = new UpgradePartScript[Game.game().activePartsLevels.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			GameObject item = Instantiate(Resources.Load("NEWUI/UpgradePartItem", typeof(GameObject))) as GameObject;
			item.transform.SetParent(partsGrid.transform);
			item.transform.localScale = Vector3.one;
			parts[i] = item.GetComponent<UpgradePartScript>();
			parts[i].initAs(i, this);
		}
		partsGrid.Reposition();
		newDigger.gameObject.SetActive(false);
	}

	public override void onNotifyFromButton(int btnID, int actionID)
	{
		onShowUpdate();
		if (actionID < 0)
			return;
		newDigger.gameObject.SetActive(true);
		newDigger.showPlayerWithId(actionID);
	}

	public override void onShowUpdate()
	{
		if (parts != null)
		{
			foreach (UpgradePartScript part in parts)
				part.refresh();
		}
		scoreTable.updateText();
		playerImage.onUpdateDigger();
		if (InGameController.getPlayer() != null)
			tvLevel.text = string.Empty + (InGameController.getPlayer().getActivePlayerLevel() + 1);
	}
}
