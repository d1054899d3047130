/*
 * Serializable save data holding app flags, timestamps and two reward schemes.
 * recountGameConfigTimes records the gap since the last open, restarts the daily chain after more
 * than two days away and unlocks at most one ladder reward through updateAllRewardStates. The
 * ladder is rewardsListToClaim, one RewardTypes byte per step, and it opens one step per day
 * measured from timeLastRewardUnlocked in minutes. freeStuff holds, for each slot, the time in
 * seconds when that slot can be claimed again. The rate and daily dialogs are gated by minute
 * timestamps.
 */
using UnityEngine;

[System.Serializable]
public class TORVOROSavableGameConfig : TORVOROSavable
{
    public bool wasTutorialShowed;
    public bool wasIntroShowed;

    /// <summary>
    /// Minute timestamp from getTimeInMinutes; 0 means it has not been set yet.
    /// </summary>
    public long timeLastOpenApp;
    public long timeBetweenLastOpen;
    public long timeLastRewardUnlocked;
    /// <summary>
    /// One RewardTypes value per ladder step; setDefValues creates 18 entries.
    /// </summary>
    public byte[] rewardsListToClaim;
    public byte rewardListID;

    /// <summary>
    /// 1440 minutes, one day, between ladder unlocks.
    /// </summary>
    private const int needTimeToUnlockInMin = 1440;
    /// <summary>
    /// 43200 seconds, 12 hours, added to the seconds clock when a free slot is claimed.
    /// </summary>
    private const int freeStuffRefreshTime = 12 * 60 * 60;
    public bool areAdsAvailable = true;

    public string userID = string.Empty;

    public long timeLastShowRateAppDialog;
    public long timeDailyRewardLast;
    public int dailyRewardNumberId;

    public bool wasRateClicked;

    public bool isSound = true;
    public bool isMusic = true;
    public bool isVibrate = true;
    public string language = "English";

    /// <summary>
    /// For each slot, the time in seconds after which the slot is free again; 0 or less counts as
    /// free.
    /// </summary>
    public long[] freeStuff = new long[5];

    public TORVOROSavableGameConfig()
    {
        setDefValues();
    }

    public void recountGameConfigTimes()
    {
        long timeNow = BelteRexV2.getTimeInMinutes();

        // This is zero on the first run, so the gap computed below comes out as 0.
        if (timeLastOpenApp <= 0)
        {
            timeLastOpenApp = timeNow;
        }

        // Also starts the daily reward clock, so both dialogs wait from the first run.
        if (timeLastShowRateAppDialog <= 0)
        {
            timeLastShowRateAppDialog = timeNow;
            timeDailyRewardLast = timeNow;
        }

        timeBetweenLastOpen = timeNow - timeLastOpenApp;
        timeLastOpenApp = timeNow;
        // More than 2880 minutes (two days) away restarts the ladder timer from now and resets the
        // daily reward counter to 0.
        if (timeBetweenLastOpen > (60 * 24 * 2))
        {
            timeLastRewardUnlocked = timeNow;
            clearDailyRewardLastDate();
        }

        updateAllRewardStates();
    }

    public void clearAllRewardsAndStartAgain(int maxRewardsTypes = 1)
    {
        for (int i = 0; i < rewardsListToClaim.Length; i++)
        {
            rewardsListToClaim[i] = (byte)RewardTypes.RewardLocked;
        }
        // Cycles the list id: with maxRewardsTypes 3, id 2 wraps to 0; with the default of 1 it
        // always stays 0.
        int newListID = rewardListID + 1;
        if (newListID >= maxRewardsTypes)
        {
            newListID = 0;
        }
        rewardListID = (byte)(newListID);
        timeLastRewardUnlocked = BelteRexV2.getTimeInMinutes();
        TORVORO.instance().saveConfig();
    }

    public void claimReward(int rewardID)
    {
        if (rewardsListToClaim == null || rewardsListToClaim.Length <= rewardID)
        {
            TORVOROBaseAbstract.e("claimReward - Can't claim reward with id: " + rewardID + " because rewardsListToClaim is null or id is too big");
            return;
        }

        rewardsListToClaim[rewardID] = (byte)RewardTypes.RewardClaimed;
    }

    private void unlockReward(int rewardID)
    {
        if (rewardsListToClaim == null || rewardsListToClaim.Length <= rewardID)
        {
            TORVOROBaseAbstract.e("unlockReward - Can't claim reward with id: " + rewardID + " because rewardsListToClaim is null or id is too big");
            return;
        }

        // Only a locked step becomes available, and doing so restarts the one-day timer for the
        // next step.
        if((byte)getRewardsState(rewardID) == (byte)RewardTypes.RewardLocked)
        {
            rewardsListToClaim[rewardID] = (byte)RewardTypes.RewardAvailable;
            timeLastRewardUnlocked = BelteRexV2.getTimeInMinutes();
        }
    }

    public long getNeedTimeToNextReward()
    {
        // Starts at step 1 and uses the first locked step. Example: a last unlock 600 minutes ago
        // gives 36000 s elapsed, so 86400 - 36000 = 50400 s are left. Once more than a day has
        // passed it reports a full day, exactly zero skips to the next locked step, and -1 means
        // no step is locked.
        for (int i = 1; i < rewardsListToClaim.Length; i++)
        {
            RewardTypes type = (RewardTypes)(rewardsListToClaim[i]);
            if ((byte)type == (byte)RewardTypes.RewardLocked)
            {
                long allSec = needTimeToUnlockInMin * 60;
                long timeNow = BelteRexV2.getTimeInSeconds() - timeLastRewardUnlocked * 60;
                timeNow = allSec - timeNow;
                if (timeNow < 0)
                {
                    return ((long)needTimeToUnlockInMin) * 60;
                }
                if (timeNow < 1)
                {
                    continue;
                }

                return timeNow;
            }
        }
        return -1;
    }

    public void updateAllRewardStates()
    {
        if (rewardsListToClaim == null)
        {
            return;
        }

        for (int i = 0; i < rewardsListToClaim.Length; i++)
        {
            RewardTypes type = (RewardTypes)(rewardsListToClaim[i]);
            // The loop acts on the first step that is neither claimed nor available and then
            // returns, so one call unlocks at most one step.
            if (type == RewardTypes.RewardClaimed || type == RewardTypes.RewardAvailable)
            {
                continue;
            }

            // If a day has passed since the last unlock, this step becomes available; either way
            // every later step is set back to locked. Example: [Claimed, Claimed, Locked, ...]
            // after 1500 minutes makes step 2 available.
            if (canUnlockReward(i))
            {
                unlockReward(i);

                for (int i2 = i + 1; i2 < rewardsListToClaim.Length; i2++)
                {
                    rewardsListToClaim[i2] = (byte)RewardTypes.RewardLocked;
                }
            }
            else
            {
                rewardsListToClaim[i] = (byte)RewardTypes.RewardLocked;

                for (int i2 = i; i2 < rewardsListToClaim.Length; i2++)
                {
                    rewardsListToClaim[i2] = (byte)RewardTypes.RewardLocked;
                }
            }
            return;

        }
    }

    private bool canUnlockReward(int rewardID)
    {
        long timeNow = BelteRexV2.getTimeInMinutes();

        long difference = timeNow - timeLastRewardUnlocked;
        // True once 1440 or more minutes have passed since timeLastRewardUnlocked.
        if (difference >= needTimeToUnlockInMin)
        {
            return true;
        }

        return false;
    }

    public RewardTypes getRewardsState(int rewardID)
    {
        // Out-of-range ids are logged and reported as locked.
        if (rewardsListToClaim == null || rewardsListToClaim.Length <= rewardID)
        {
            TORVOROBaseAbstract.e("getRewardsState - Can't claim reward with id: " + rewardID + " because rewardsListToClaim is null or id is too big");
            return RewardTypes.RewardLocked;
        }

        return (RewardTypes)(rewardsListToClaim[rewardID]);
    }

    /// <summary>
    /// setDefValues calls this last and the constructor runs setDefValues, so an override runs
    /// before the subclass constructor body.
    /// </summary>
    protected virtual void resetValues()
    {
        // do nothing
    }

    protected void setDefValues()
    {
        // Marks iPhone, Android and Windows player builds as touch devices and every other
        // platform as not.
        if(Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            TORVOROConst.isTouchDevice = true;
        }
        else
        {
            TORVOROConst.isTouchDevice = false;
        }

        areAdsAvailable = true;

        timeBetweenLastOpen = 0;
        timeLastOpenApp = 0;
        timeLastRewardUnlocked = 0;

        for (int i = 0; i < freeStuff.Length; i++)
        {
            freeStuff[0] = 0;
        }

        // 18 ladder steps, all starting locked.
        rewardsListToClaim = new byte[18];

        for (int i = 0; i < rewardsListToClaim.Length; i++)
        {
            rewardsListToClaim[i] = (byte)RewardTypes.RewardLocked;
        }


        resetValues();
    }

    public bool isFreeRewardAvailableFor(int id)
    {
        if (freeStuff == null || freeStuff.Length <= id || id < 0)
        {
            return false;
        }
        long timeNow = BelteRexV2.getTimeInSeconds();

        var timeLast = freeStuff[id];

        // A slot that was never claimed counts as two seconds in the past, so it is available.
        if (timeLast <= 0)
        {
            timeLast = timeNow - 2;
        }

        // Example: a claim at second 1000 stores 44200, so the slot is free again from 44201.
        if (timeNow > timeLast)
        {
            return true;
        }
        return false;
    }

    public long claimFreeRewardAndSetFor(int id)
    {
        // Returns -1 for an id outside freeStuff; otherwise returns the stored time, now + 43200.
        long refreshTime = BelteRexV2.getTimeInSeconds() + freeStuffRefreshTime;
        if (freeStuff == null || freeStuff.Length <= id || id < 0)
        {
            return -1;
        }

        freeStuff[id] = refreshTime;
        return refreshTime;
    }

    public long getFreeRewardTimeToRewardsInSecFor(int id)
    {
        if (freeStuff == null || freeStuff.Length <= id || id < 0)
        {
            // Returns a large value for a bad id, -1 when the slot was never claimed or is already
            // free, and otherwise the seconds left.
            return 999999999;
        }
        long timeNow = BelteRexV2.getTimeInSeconds();

        if (freeStuff[id] <= 0)
        {
            return -1;
        }

        if (timeNow > freeStuff[id])
        {
            return -1;
        }
        return freeStuff[id] - timeNow;
    }

    public void updateDailyRewardLastDate()
    {
        timeDailyRewardLast = BelteRexV2.getTimeInMinutes();
        // Counts daily rewards taken; a two-day absence in recountGameConfigTimes resets it to 0.
        dailyRewardNumberId++;
    }

    private void clearDailyRewardLastDate()
    {
        TORVOROBaseAbstract.i("Clearing daily rewards...");
        timeDailyRewardLast = BelteRexV2.getTimeInMinutes();
        dailyRewardNumberId = 0;
    }

    public void updateGameWasRateState(bool wasGameRated)
    {
        wasRateClicked = wasGameRated;
    }

    public void updateLastShowRateDialogDate()
    {
        timeLastShowRateAppDialog = BelteRexV2.getTimeInMinutes();
        TORVOROBaseAbstract.d("updateLastShowRateDialogDate to: " + timeLastShowRateAppDialog);
    }

    public bool canShowRateDialog()
    {
        if (wasRateClicked)
        {
            TORVOROBaseAbstract.i("Game was already rated");
            return false;
        }

        // On a first call this starts the one-day wait instead of allowing the dialog at once.
        if (timeLastShowRateAppDialog <= 1)
        {
            timeLastShowRateAppDialog = BelteRexV2.getTimeInMinutes();
        }

        long timeNow = BelteRexV2.getTimeInMinutes();

        long difference = timeNow - timeLastShowRateAppDialog;
        // Requires more than 1440 minutes since the last show or the first check.
        if (difference > (60 * 24))
        {
            return true;
        }

        return false;
    }


    public bool canShowDailyRewardDialog()
    {
        long timeNow = BelteRexV2.getTimeInMinutes();

        long difference = timeNow - timeDailyRewardLast;

        // Requires more than 800 minutes (13 h 20 min) since the last daily reward stamp.
        if (difference > 800)
        {
            return true;
        }

        return false;
    }

    public void updateLanguage(string newLanguage)
    {
        try
        {
            // language is stored before the localisation calls, so it stays changed even if one of
            // them throws; any exception is logged and swallowed.
            TORVOROBaseAbstract.i("Language: " + newLanguage);
            language = newLanguage;
            Localization.language = newLanguage;
            TORVOROLocalization.Set(newLanguage);
            TORVOROFontMgr.mgr().forceNotifyRefreshFont();
        }
        catch
        {
            TORVOROBaseAbstract.e("updateLanguage - error");
        }
    }
}
