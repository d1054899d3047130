using UnityEngine;

/// <summary>
/// One machine part in the upgrade list of the user panel; btnID is the UpgradePartItem and
/// indexes activePartsLevels. Its button (btnUpgrade_N) raises the part one level for
/// Config.PART_ONE_COST of the next level, paid through GameController.checkMoney (not enough
/// money opens BuyPanelActions and nothing changes). The derived values are then rebuilt
/// (GameSaveData.recheckStatistics, and here the engine speeds and the explosion power, which it
/// leaves out), and when the sum of the levels reaches a new digger level the model is rebuilt
/// (InGameController.updatePlayer) and the parent shows the new digger.
/// </summary>
public class UpgradePartScript : TORVOROButtonBaseScript, IBuyInterface
{
	public UILabel tvName;
	public UILabel tvLevel;
	public UILabel tvCost;
	public GameObject btnUpgrade;

	public override void onAwake()
	{
		UIButton btn = btnUpgrade.GetComponent<UIButton>() ?? btnUpgrade.AddComponent<UIButton>();
		EventDelegate.Set(btn.onClick, onClickedButton);
	}

	protected override void initButton()
	{
		gameObject.name = "part_" + btnID;
		btnUpgrade.name = "btnUpgrade_" + btnID;
		refresh();
	}

	public static int maxLevel()
	{
		return Config.PART_ONE_COST.Length - 1;
	}

	private int level()
	{
		return Game.game().activePartsLevels[btnID];
	}

	/// <summary>
	/// The money for the next level, or -1 at the top level.
	/// </summary>
	public int getCost()
	{
		if (level() >= maxLevel())
			return -1;
		return (int)Config.PART_ONE_COST[level() + 1];
	}

	public override void refresh()
	{
		tvName.text = Localization.Get("upgrade_part_" + btnID, true);
		tvLevel.text = (level() + 1) + "/" + (maxLevel() + 1);
		int cost = getCost();
		tvCost.text = cost < 0 ? Localization.Get("upgrade_max", true) : Game.showMoney((ulong)cost);
		btnUpgrade.SetActive(cost >= 0);
	}

	public override void onClickedButton()
	{
		int cost = getCost();
		if (cost < 0)
			return;
		if (!GameController.checkMoney(cost, this, false))
			return;
		((IBuyInterface)this).onBuyElement();
	}

	void IBuyInterface.onBuyElement()
	{
		int diggerLevel = InGameController.get().getPlayerLevel();
		Game.game().activePartsLevels[btnID]++;
		rebuildStatistics(Game.game());
		Game.soundPlayer().playBtnSell();
		refresh();
		if (InGameController.get().getPlayerLevel() != diggerLevel)
		{
			InGameController.get().updatePlayer();
			InGameController.get().startPlayers();
			notifyParentWithId(InGameController.get().getPlayerLevel());
			return;
		}
		notifyParentWithId(-1);
	}

	public static void rebuildStatistics(GameSaveData game)
	{
		game.recheckStatistics();
		int engine = game.activePartsLevels[(int)UpgradePartItem.PART_ENGINE];
		game.activeMaxVelX = Config.MAX_SPEED_X[engine];
		game.activeMaxVelY = Config.MAX_SPEED_Y[engine];
		game.activeExplosionPower = Config.MAX_EXPLOSION_POWER[game.activePartsLevels[(int)UpgradePartItem.PART_EXPLOSION_POWER]];
	}
}
