using UnityEngine;

/// <summary>
/// One of the three quick-slot buttons of the HUD (GameActionMenuScript): it shows the item put on
/// its slot (GameSaveData.activeButtonActions) and how many are left. Using it runs the item's
/// effect and takes one away: life and fuel fill their bar, the teleport takes the digger to the
/// left surface base, dynamite and the bomb blast around the digger (GUtils.destroyNearPlayer 1
/// and 2), and a wooden holder goes into the free cell beside the digger.
/// </summary>
public class GameActionSlotScript : ActionButtonScript
{
	public int slot;

	private int slotAction()
	{
		int id = Game.game().getActionIdForPos(slot);
		if (id < 0 || id >= Game.game().activeAction.Length)
			return -1;
		return id;
	}

	protected override void updateText()
	{
		int id = slotAction();
		if (id < 0)
		{
			spriteButton.spriteName = string.Empty;
			numberOfItems.text = string.Empty;
			if (btn != null)
				btn.isEnabled = false;
			return;
		}
		actionButtonType = (ActionButtonType)id;
		spriteButton.spriteName = Game.factory().getActionTextureName(id);
		base.updateText();
	}

	/// <summary>
	/// Only while the game runs and the digger may act (Player.checkIfPlayerMayDoAction); an item
	/// whose effect could not happen is kept.
	/// </summary>
	public override void onRunAction()
	{
		int id = slotAction();
		if (id < 0 || GameController.mainGS != GameLiveStatus.Run || Time.timeScale <= 0f || Game.game().activeAction[id] <= 0)
			return;
		Player player = InGameController.getPlayer();
		if (player == null || !player.checkIfPlayerMayDoAction() || Game.isUserFrozen)
			return;
		actionButtonType = (ActionButtonType)id;
		if (!runEffect(player))
			return;
		base.onRunAction();
	}

	private bool runEffect(Player player)
	{
		int x = player.getPlayerFieldX();
		int y = player.getPlayerFieldY();
		switch (actionButtonType)
		{
			case ActionButtonType.life:
				Game.game().activeProgressBars[(int)ProgressType.Life] = Game.game().maxProgressBars[(int)ProgressType.Life];
				return true;
			case ActionButtonType.fuel:
				Game.game().activeProgressBars[(int)ProgressType.Fuel] = Game.game().maxProgressBars[(int)ProgressType.Fuel];
				return true;
			case ActionButtonType.teleport:
				InGameController.get().teleportPlayerToCoordinates(79f, 2f);
				return true;
			case ActionButtonType.dynamite:
				GUtils.destroyNearPlayer(1);
				return true;
			case ActionButtonType.bomb:
				GUtils.destroyNearPlayer(2);
				return true;
			case ActionButtonType.woodenHolder:
				return GUtils.useWoodenHolder(x - 1, y) || GUtils.useWoodenHolder(x + 1, y);
		}
		return false;
	}
}
