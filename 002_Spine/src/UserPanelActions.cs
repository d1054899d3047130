using UnityEngine;

/// <summary>
/// The user panel: the digger's level and the score table of this game against the records.
/// </summary>
public class UserPanelActions : TORVOROGuiPanelInterface
{
	public ScoreTableScript scoreTable;
	public ChoosePlayerForLevelScript playerImage;
	public UILabel tvLevel;

	public static new UserPanelActions create()
	{
		return TORVOROGuiPanelInterface.create<UserPanelActions>("NEWUI/UserPanelActions", "UserPanelActions");
	}

	public override void onShowUpdate()
	{
		scoreTable.updateText();
		playerImage.onUpdateDigger();
		if (InGameController.getPlayer() != null)
			tvLevel.text = string.Empty + (InGameController.getPlayer().getActivePlayerLevel() + 1);
	}
}
