using System.Collections;
using UnityEngine;

/// <summary>
/// Shows won rewards (GlobalRewardItems) and credits them: money to the game, coins to the
/// diamonds, action rewards to the action items. Also the once-a-day random reward at world start.
/// </summary>
public class RewardAchieveGUI : TORVOROGuiPanelInterface
{
	public GlobalRewardBtnScript[] rewardItems;
	public TORVOROButton btnCollect;

	private AdsDelegateEndAds endDelegate;

	public static RewardAchieveGUI create()
	{
		return TORVOROGuiPanelInterface.create<RewardAchieveGUI>("NEWUI/RewardAchieveGUI", "RewardAchieveGUI");
	}

	public override void onAwake(TORVOROData data)
	{
		btnCollect.addOnClickDelegate(this, "onClickClose");
	}

	/// <summary>
	/// When the daily reward is due (TORVOROSavableGameConfig.canShowDailyRewardDialog) one random
	/// reward is credited and shown, and endDel runs when the panel closes; otherwise endDel runs at
	/// once.
	/// </summary>
	public static void onShowRandomDailyReward(AdsDelegateEndAds endDel)
	{
		if (TORVORO.conf() == null || !TORVORO.conf().canShowDailyRewardDialog())
		{
			if (endDel != null) endDel();
			return;
		}
		TORVORO.conf().updateDailyRewardLastDate();

		ArrayList rewards = new ArrayList();
		rewards.Add(MissionsButtonScript.randomReward(1));
		RewardAchieveGUI gui = create();
		gui.onShowWithItems(rewards, true);
		gui.endDelegate = endDel;
	}

	/// <summary>
	/// Fills one reward button per item and hides the rest; with addRewards the items are credited
	/// and saved before the panel shows.
	/// </summary>
	public RewardAchieveGUI onShowWithItems(ArrayList rewards, bool addRewards)
	{
		endDelegate = null;
		for (int i = 0; i < rewardItems.Length; i++)
		{
			if (i < rewards.Count)
			{
				GlobalRewardItems item = (GlobalRewardItems)rewards[i];
				rewardItems[i].gameObject.SetActive(true);
				rewardItems[i].attachValues(item.toAdd, item.icoToShow);
			}
			else
			{
				rewardItems[i].gameObject.SetActive(false);
			}
		}

		if (addRewards)
		{
			for (int i = 0; i < rewards.Count; i++)
			{
				addReward((GlobalRewardItems)rewards[i]);
			}
			Game.@get().saveConfig();
			Game.@get().forceSave();
		}

		return (RewardAchieveGUI)onShow();
	}

	private static void addReward(GlobalRewardItems item)
	{
		switch (item.rewardType)
		{
			case RewardType.REWARD_MONEY:
				Game.game().activeMoney += item.toAdd;
				break;
			case RewardType.REWARD_COINS:
				Game.addDiamonds(item.toAdd, false);
				break;
			default:
				int actionID = (int)actionFor(item.rewardType);
				Game.game().activeAction[actionID] = (short)(Game.game().activeAction[actionID] + item.toAdd);
				break;
		}
	}

	private static ActionButtonType actionFor(RewardType reward)
	{
		switch (reward)
		{
			case RewardType.REWARD_ACTION_LIFE: return ActionButtonType.life;
			case RewardType.REWARD_ACTION_FUEL: return ActionButtonType.fuel;
			case RewardType.REWARD_ACTION_TELEPORT: return ActionButtonType.teleport;
			case RewardType.REWARD_ACTION_DYNAMITE: return ActionButtonType.dynamite;
			case RewardType.REWARD_ACTION_BOMB: return ActionButtonType.bomb;
			default: return ActionButtonType.woodenHolder;
		}
	}

	/// <summary>
	/// Closing (the collect button too) runs the delegate given with the daily reward.
	/// </summary>
	public override void onClickClose()
	{
		AdsDelegateEndAds del = endDelegate;
		endDelegate = null;
		base.onClickClose();
		if (del != null) del();
	}
}
