/*
 * Renders one level of a mission row and tracks whether it can be claimed. createMission stores
 * the level index, mission type and parent list, then calls refreshViewForMission. That method
 * shows one of four views: finished, hidden, not yet available, or open with an icon and goal text
 * from Config.MISSION_TABLE. updateMission reruns the refresh and then canCloseTaskChecker, which
 * writes progress into tvProgress and compares it with the requirement of the type's next level.
 * onFinishMission records the level as passed, grants random rewards and asks the parent to
 * refresh.
 */
using System;
using UnityEngine;
using System.Collections;

public class MissionsButtonScript : MonoBehaviour
{
    public UISprite parentRenderer;
    public GameObject arrowNext;
    public GameObject icoOk;
    public UILabel missionDesc;
    public UILabel tvTitle;
    public UILabel tvProgress;
    public UI2DSprite missionIco;
    public GameObject taskOpen;
    public GameObject taskClosed;
    public GameObject taskHide;

    int levelID;
    MissionType typeMission;
    MissionsActions parentView;
    /// <summary>
    /// Only the finished, hidden and not-available views set this; the open view leaves whatever
    /// value an earlier refresh left.
    /// </summary>
    bool missionIsDone;
    public void createMission(int posID, MissionType missionType, MissionsActions parent)
    {
        parentView = parent;
        levelID = posID;
        typeMission = missionType;

        refreshViewForMission();
    }

    public bool updateMission()
    {
        return checkMission();
    }
    /** return true - mission should be avaiable , false mission is finished or hide */
    private bool refreshViewForMission()
    {
        int nextMissionLevelReq = Game.config().getNextMissionForType(typeMission);
        bool isAlreadyDone = Game.config().checkIfMissionIsPassed(typeMission, levelID);
        // A passed level wins over every other check, so finished rows never show progress.
        if (isAlreadyDone)
        {
            onMissionFinished();
            return false;
        }
        /** hide first - only to be minerals */
        if (levelID == 0 && typeMission != MissionType.mission_deep
            && typeMission != MissionType.mission_gold && !Game.config().checkIfMineralWasFound((MineralType)typeMission))
        {
            // Level 0 of a mineral mission stays hidden until that mineral has been found; the
            // cast relies on mineral mission values matching MineralType values.
            onMissionHide();
            return false;
        }
        // Example: if the next required level is 1, rows 0 and 1 can open, but row 2 shows the
        // not-available view.
        if (nextMissionLevelReq < levelID)
        {
            onMissionNotAvailable();
            return false;
        }
        parentRenderer.color = Color.white;
        if (arrowNext != null)
        {
            arrowNext.SetActive(false);
        }
        taskClosed.SetActive(false);
        taskHide.SetActive(false);
        taskOpen.SetActive(true);
        icoOk.SetActive(false);
        // The title is one-based: levelID 0 reads "LvL 1".
        tvTitle.text = "LvL " + (levelID + 1);

        int minID = (int)typeMission;
        // Values from 0 up to mission_mineral_28 are minerals, and they index the mineral sprite
        // directly.
        if (minID >= 0 && minID <= (int)MissionType.mission_mineral_28)//minerale
        {
            missionIco.sprite2D = Game.factory().getMineral((MineralType)minID);
            // The text is the localized prefix, then the required amount for this level from table
            // row 0, then the mineral name for the current world.
            missionDesc.text = Localization.Get("mission_mineral") + "\n" + Config.MISSION_TABLE[0][levelID] + " " + Config.getMineralName(minID, Game.game().worldTypeID);
        }
        else if (typeMission == MissionType.mission_deep)
        {
            missionIco.sprite2D = Game.factory().getMission(0);
            missionDesc.text = Localization.Get("mission_dig_deep") + " " + Config.MISSION_TABLE[1][levelID];
        }
        else if (typeMission == MissionType.mission_gold)
        {
            missionIco.sprite2D = Game.factory().getMission(1);
            missionDesc.text = Localization.Get("mission_mineral") + "\n" + Game.showMoney((ulong)Config.MISSION_TABLE[2][levelID]) + " \n" + Localization.Get("mission_collect");
        }
        else if (minID >= (int)MissionType.mission_tresure_0 && minID <= (int)MissionType.mission_tresure_8)
        {
            // Treasure sprites are numbered from 0 by their offset from mission_tresure_0.
            missionIco.sprite2D = Game.factory().getTresure(minID - (int)MissionType.mission_tresure_0);
            missionDesc.text = Localization.Get("mission_mineral") + "\n" + Config.MISSION_TABLE[5][levelID] + " " + Localization.Get("mission_tresure_level");
        }
        return true;
    }
    private bool checkMission()
    {
        // The view is refreshed first, so a finished, hidden or locked row never reports
        // claimable.
        if (!refreshViewForMission())
        {
            return false;
        }
        try
        {
            // This call also writes the progress text into this row's label.
            bool canClose = canCloseTaskChecker(tvProgress, typeMission);
            if (canClose)
            {
                icoOk.SetActive(true);
                if (missionIsDone)//iti permite ca desi ai terminat-o sa poti sa o schimbi , cu un rocket
                {
                    return false;
                }
                return true;
            }
            else
            {
                icoOk.SetActive(false);
                return false;
            }
        }
        catch
        {
        }
        // Any exception thrown by the check ends up here, and the row is also reported as not
        // claimable.
        return false;
    }
    /// <summary>
    /// Checks a type without any row or label, so no progress text is written.
    /// </summary>
    public static bool canCloseTask(MissionType typeMission)
    {
        /** se instiinteaza din start vectorul pentru task */
        return canCloseTaskChecker(null, typeMission);
    }
    private static bool canCloseTaskChecker(UILabel tvProgress, MissionType typeMission)
    {
        if (Game.game().activeTotalMinerals == null)
        {
            // Created on first use with 50 zeroed entries, so that indexing by mission type has a
            // count to read.
            Game.game().activeTotalMinerals = new Int16[50];
        }
        // The requirement comes from the type's next level, not from any row's levelID, so every
        // open row of a type measures the same goal.
        int nextMissionLevelReq = Game.config().getNextMissionForType(typeMission);
        int minID = (int)typeMission;
        if (minID <= (int)MissionType.mission_mineral_28)//minerale
        {
            if (Config.MISSION_TABLE[0].Length <= nextMissionLevelReq)//daca nu are nivelul
            {
                // Past the table's last level there is nothing left to claim.
                return false;
            }
            // Example: 7 collected against a requirement of 10 writes "7/10" and returns false; 10
            // or more returns true.
            int reqValue = Config.MISSION_TABLE[0][nextMissionLevelReq];
            int currentValue = Game.game().activeTotalMinerals[minID];
            if (tvProgress != null)
            {
                tvProgress.text = "" + currentValue + "/" + reqValue;
            }
            if (currentValue >= reqValue)
            {
                return true;
            }
        }
        else if (typeMission == MissionType.mission_deep)
        {
            if (Config.MISSION_TABLE[1].Length <= nextMissionLevelReq)//daca nu are nivelul
            {
                return false;
            }
            int reqValue = Config.MISSION_TABLE[1][nextMissionLevelReq];
            // Depth is cut to an int before it is compared with the table.
            int currentValue = (int)Game.game().totalHeight;
            if (tvProgress != null)
            {
                tvProgress.text = "" + currentValue + "/" + reqValue;
            }
            if (currentValue >= reqValue)
            {
                return true;
            }
        }
        else if (typeMission == MissionType.mission_gold)
        {
            if (Config.MISSION_TABLE[2].Length <= nextMissionLevelReq)//daca nu are nivelul
            {
                return false;
            }
            int reqValue = Config.MISSION_TABLE[2][nextMissionLevelReq];
            long currentValue = Game.game().totalMoney;
            if (tvProgress != null)
            {
                // Gold shows the current and the required amounts on two lines, both formatted by
                // showMoney.
                tvProgress.text = "" + Game.showMoney((ulong)currentValue) + "\n" + Game.showMoney((ulong)reqValue);
            }
            if (currentValue >= reqValue)
            {
                return true;
            }
        }
        else if (minID >= (int)MissionType.mission_tresure_0 && minID <= (int)MissionType.mission_tresure_5)
        {
            if (Game.game().activeTotalMinerals == null || (Game.game().activeTotalMinerals.Length <= 0 && Game.game().activeTotalMinerals.Length <= minID))
            {
                return false;
            }
            if (Config.MISSION_TABLE[4].Length <= nextMissionLevelReq)//daca nu are nivelul
            {
                return false;
            }
            // Treasure requirements come from table row 4.
            int reqValue = Config.MISSION_TABLE[4][nextMissionLevelReq];
            // Treasure counts share activeTotalMinerals, indexed by the mission type value itself.
            int currentValue = Game.game().activeTotalMinerals[(int)typeMission];
            if (tvProgress != null)
            {
                tvProgress.text = "" + currentValue + "/" + reqValue;
            }
            if (currentValue >= reqValue)
            {
                return true;
            }
        }
        return false;
    }
    private void onMissionHide()
    {
        missionIsDone = false;
        parentRenderer.color = Color.white;
        if (arrowNext != null)
        {
            arrowNext.SetActive(false);
        }
        taskClosed.SetActive(false);
        taskOpen.SetActive(false);
        taskHide.SetActive(true);
    }
    private void onMissionNotAvailable()
    {
        missionIsDone = false;
        taskHide.SetActive(true);
        // Unlike in the hidden view, the first child of taskHide is switched off here.
        taskHide.transform.GetChild(0).gameObject.SetActive(false);

        if (arrowNext != null)
        {
            arrowNext.SetActive(false);
        }
        taskClosed.SetActive(false);
        taskOpen.SetActive(false);
    }
    private void onMissionFinished()
    {
        missionIsDone = true;
        parentRenderer.color = Color.white;
        if (arrowNext != null)
        {
            arrowNext.SetActive(true);
            // The arrow is shown for every finished level except levelID 3.
            if (levelID == 3)
            {
                arrowNext.SetActive(false);
            }
        }
        taskHide.SetActive(false);
        taskClosed.SetActive(true);
        taskOpen.SetActive(false);
    }

    public void onFinishMission()
    {
        onMissionFinished();
        // levelID + 1 is stored, so finishing row 0 records 1.
        Game.config().setPassedMissionForType(typeMission, levelID + 1);

        System.Collections.ArrayList rewards = new System.Collections.ArrayList();
        // One reward is always given, scaled by the one-based level.
        rewards.Add(randomReward(levelID + 1));
        // Range with two ints returns 0 to 99, so the second reward comes on 98 or 99, that is 2
        // times in 100.
        float randomHowMuchRewards = UnityEngine.Random.Range(0, 100);
        if (randomHowMuchRewards > 97)
            rewards.Add(randomReward(levelID + 1));
        randomHowMuchRewards = UnityEngine.Random.Range(0, 100);
        if (randomHowMuchRewards > 99)
            rewards.Add(randomReward(levelID + 1));

        FactorySoundManager.factory().playFinishMission();

        // The reward list is shown before the parent is told to refresh its rows.
        RewardAchieveGUI.create().onShowWithItems(rewards, true);
        parentView.onShowUpdate();
    }

    public bool isMissionDone()
    {
        return missionIsDone;
    }

    /// <summary>
    /// Draws a reward in two rolls. The first picks the kind: below 70 money, below 97 actions,
    /// otherwise coins, so 70, 27 and 3 in 100. The second picks the base amount from that kind's
    /// bands, and the base is multiplied by missionLevel when it is above zero.
    /// </summary>
    public static GlobalRewardItems randomReward(int missionLevel)
    {
        RewardRandomType type = RewardRandomType.REWARD_MONEY;
        float numberRandomReward = UnityEngine.Random.Range(0f, 100f);
        if (numberRandomReward < 70)
            type = RewardRandomType.REWARD_MONEY;
        else if (numberRandomReward < 97)
            type = RewardRandomType.REWARD_ACTIONS;
        else
            type = RewardRandomType.REWARD_COINS;

        float random = UnityEngine.Random.Range(0.1f, 100);

        int amount = 1;
        switch (type)
        {
            case RewardRandomType.REWARD_ACTIONS:
                if (random < 50)
                    amount = 1;
                else if (random < 90)
                    amount = 2;
                else if (random < 98)
                    amount = 3;
                else
                    amount = 5;
                break;
            case RewardRandomType.REWARD_MONEY:
                if (random < 40)
                    amount = 2000;
                else if (random < 70)
                    amount = 3000;
                else if (random < 98)
                    amount = 5000;
                else
                    amount = 10000;
                break;
            case RewardRandomType.REWARD_COINS:
                if (random < 50)
                    amount = 1;
                else if (random < 90)
                    amount = 2;
                else if (random < 98)
                    amount = 3;
                else
                    amount = 5;
                break;
        }

        if (missionLevel > 0)
        {
            // Example: money with a roll of 75 falls in the band below 98, giving 5000, and at
            // missionLevel 3 this becomes 15000.
            amount *= missionLevel;
        }

        RewardType resultReward = RewardType.REWARD_ACTION_BOMB;

        if (type == RewardRandomType.REWARD_ACTIONS)
        {
            // The integer range 0 to 5 picks one of the first six RewardType values, each equally
            // likely.
            resultReward = (RewardType)UnityEngine.Random.Range(0, 6);
        }
        else if (type == RewardRandomType.REWARD_MONEY)
            resultReward = RewardType.REWARD_MONEY;
        else if (type == RewardRandomType.REWARD_COINS)
            resultReward = RewardType.REWARD_COINS;

        // The icon is looked up by the enum's numeric value.
        return new GlobalRewardItems() { rewardType = resultReward, icoToShow = RewardTypeIcon[(int)resultReward], toAdd = amount };
    }

    /// <summary>
    /// The order must follow RewardType's numbering, since entries are read by (int)RewardType.
    /// </summary>
    public static string[] RewardTypeIcon = new string[] { "action_2", "action_11", "action_4", "action_1", "action_0", "action_5", "diament", "ico_money" };
}
