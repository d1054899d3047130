/*
 * Stores game state for saving in narrow types: a byte grid, short counts and long totals, and
 * holds the helpers that keep it consistent. convertFromOld copies a GameData into it, padding
 * short arrays and replacing out-of-range cells, then writes it with DiggerUtils.SaveGameV2.
 * restartGame instead builds a fresh world with default stats. Stat totals and the action-button
 * slots are read through helpers that first replace a null or wrongly sized array.
 * recheckStatistics derives the upgrade-based stats by using each part level as an index into a
 * Config table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class GameSaveData
{
    public bool isTutorial;
    public float activePositionX = 74f;
    public float activePositionY = 1.21f;
    /// <summary>
    /// Indexed [x][y]; convertFromOld builds it as MAX_WORLD_X columns of MAX_WORLD_Y cells.
    /// </summary>
    public byte[][] activeFieldArray;
    public short[] activeAction;
    public short[] activeMinerals;
    /// <summary>
    /// One level per upgrade part; recheckStatistics uses each level as an index into a Config stat
    /// table. convertFromOld and restartGame give it at least 10 entries.
    /// </summary>
    public byte[] activePartsLevels;
    /// <summary>
    /// Indexed by ProgressType (Life, Fuel); maxProgressBars holds the caps for the same indices.
    /// </summary>
    public float[] activeProgressBars;
    public float[] maxProgressBars;
    public long activeHeight;
    public long totalHeight;
    public long activeMoney;
    public long totalMoney;
    public long activeScore;
    public float activeExplosionPower;
    public float activeSellMoneyBonus;
    public float activeItemCostBonus;
    public float activeWaitingTime;
    public float activeLawaResistancePercent;
    public float activeGasRersistancePercent;
    public float activeShieldPercent;
    public short activeMaxMineralsNumber;
    public float activeMaxVelX;
    public float activeMaxVelY;
    public float activeDiggSpeed;
    public byte[] activeDialogs;
    public bool[] activeBaseBuilded;
    /// <summary>
    /// Holds one int[2] entry of {x, y} per base, as filled by randomBases.
    /// </summary>
    public ArrayList basePosition;

    /// <summary>
    /// Holds ActionButtonType ids; byte.MaxValue marks a slot emptied by restartGame or
    /// setActionAsInActive.
    /// </summary>
    public byte[] activeButtonActions;

    public volatile Dictionary<byte, byte> missionDictionary = new Dictionary<byte, byte>();

    public short[] activeTotalMinerals;
    /// <summary>
    /// Kept at 50 entries; checkTotalStats replaces an array of any other length with zeros.
    /// </summary>
    public long[] activeTotalStats;
    public byte isBossDead;

    //MUST BE HERE - MAX LENGTH OF ROCK AND BASES!!!!
    public static int[] basePosRange = { 90, 110, 500, 600,
        1200, 1850, 2600, 3100, 4000, 4100, 4900, 5400, 6000, 6500};

    /// <summary>
    /// restartGame sets this and passes it to WorldGenerator.createWorld.
    /// </summary>
    public byte worldTypeID = 0;

    /// <summary>
    /// activeFieldArray and activePartsLevels stay null until convertFromOld or restartGame fills
    /// them; recheckStatistics catches the null case.
    /// </summary>
    public GameSaveData()
    {
        activeFieldArray = null;
        basePosition = new ArrayList();
        activePartsLevels = null;
        activeBaseBuilded = new bool[7];
        activeProgressBars = new float[2];
        maxProgressBars = new float[2];

        activeMinerals = new short[Config.MINERAL_COST.Length];
        activeAction = new short[Config.ACTION_COST.Length];
        activeDialogs = new byte[100];
        activeTotalMinerals = new short[50];
        activeButtonActions = new byte[3];
        activeTotalStats = new long[50];
    }

    /// <summary>
    /// Converts an old save and writes it with SaveGameV2. On a background thread, a missing world
    /// cell makes it return early without saving.
    /// </summary>
    public void convertFromOld(GameData gd, string fileName, bool isMainThread)
    {
        try
        {
            isTutorial = Convert.ToBoolean(gd.isTutorial);

            // Raised while the grid is rebuilt, because getOneItemFor may be called for missing
            // cells. The finally block lowers it on every exit, including the early return and
            // exceptions.
            WorldGenerator.isRandomFromThread = true;

            activeFieldArray = new byte[Config.MAX_WORLD_X][];

            for (int i = 0; i < Config.MAX_WORLD_X; i++)
            {
                activeFieldArray[i] = new byte[Config.MAX_WORLD_Y];

                for (int j = 0; j < Config.MAX_WORLD_Y; j++)
                {
                    // A cell is missing when the old grid is null, has no column i, or column i
                    // has no cell j. A column that is not an ArrayList throws, and the catch ends
                    // the conversion without saving.
                    if (gd.activeFieldArray == null ||
                        gd.activeFieldArray.Count <= i
                        || ((ArrayList)gd.activeFieldArray[i]).Count <= j)
                    {
                        //bad data in old save
                        if (isMainThread)
                        {
                            // On the main thread a missing cell is generated for (i, j) and the
                            // loop goes on. An error is logged for each generated cell.
                            activeFieldArray[i][j] = WorldGenerator.getOneItemFor(i, j, false);
                        }
                        else
                        {
                            return;
                        }

                        TORVOROBaseAbstract.e("Error in field array... It can't happen - random new!!");

                    }
                    else
                    {
                        // The cell is unboxed as int, so a non-int element throws
                        // InvalidCastException; the catch logs it and no save is written.
                        int oneByte = (int)((ArrayList)gd.activeFieldArray[i])[j];
                        // A value that cannot be stored as a cell becomes mineralField. For
                        // example -3, 255 and 300 all turn into mineralField, while 254 is kept.
                        if (oneByte < 0 || oneByte > 254)
                        {
                            activeFieldArray[i][j] = (byte)MineralType.mineralField;
                        }
                        else
                        {
                            activeFieldArray[i][j] = Convert.ToByte(oneByte);
                        }
                    }
                }
            }

            WorldGenerator.isRandomFromThread = false;

            activePositionX = gd.activePositionX;

            activePositionY = gd.activePositionY;

            // convert pads an old array shorter than the current length with the default.
            activeAction = convert<short>(gd.activeAction, Config.ACTION_COST.Length, 0);

            activeMinerals = convert<short>(gd.activeMinerals, Config.MINERAL_COST.Length, 0);

            // Old saves get at least 10 part levels, and missing levels become 0.
            int totalPostCount = 10;

            // convertList has no negative check, so a level that cannot convert to byte makes
            // activePartsLevels null; recheckStatistics catches that case later.
            activePartsLevels = convertList<byte>(gd.activePartsLevels, totalPostCount, 0);

            // Arrays here and the basePosition list are assigned by reference, so this object and
            // gd share them after the call.
            activeProgressBars = gd.activeProgressBars;

            maxProgressBars = gd.maxProgressBars;

            activeHeight = gd.activeHeight;

            totalHeight = gd.totalHeight;

            activeMoney = gd.activeMoney;

            totalMoney = gd.totalMoney;

            activeScore = gd.activeScore;

            activeExplosionPower = gd.activeExplosionPower;

            activeSellMoneyBonus = gd.activeSellMoneyBonus;

            activeItemCostBonus = gd.activeItemCostBonus;

            activeWaitingTime = gd.activeWaitingTime;

            activeLawaResistancePercent = gd.activeLawaResistancePercent;

            activeGasRersistancePercent = gd.activeGasRersistancePercent;

            activeShieldPercent = gd.activeShieldPercent;

            activeMaxMineralsNumber =(short) gd.activeMaxMineralsNumber;

            activeMaxVelX = gd.activeMaxVelX;

            activeMaxVelY = gd.activeMaxVelY;

            activeDiggSpeed = gd.activeDiggSpeed;

            activeDialogs = convert<byte>(gd.activeDialogs, 100, 0);

            // With T as bool this is a copy padded to at least 7 base flags, and any added flags
            // are false.
            activeBaseBuilded = convertBool<bool>(gd.activeBaseBuilded, 7, false);

            basePosition = gd.basePosition;

            // Missing button slots are padded with ActionButtonType.None up to
            // Config.BUTTON_ACTIONS_COUNT. A longer old array keeps its length, and
            // getActionIdForPos later replaces an array of the wrong length.
            activeButtonActions = convert<byte>(gd.activeButtonActions, 
                Config.BUTTON_ACTIONS_COUNT, (byte)ActionButtonType.None);

            activeTotalMinerals = convert<short>(gd.activeTotalMinerals, 50, 0);

            // Stat totals widen from int to long.
            activeTotalStats = convert<long>(gd.activeTotalStats, 50, 0);

            isBossDead = (byte) gd.isBossDead;

            missionDictionary = new Dictionary<byte, byte>();

            // A null old dictionary leaves an empty one. A key or value outside 0..255 makes
            // Convert.ToByte throw, so the conversion stops in the catch without saving.
            if (gd.missionDictionary != null)
            {
                foreach (KeyValuePair<int, int> kvp in gd.missionDictionary)
                {
                    int key = kvp.Key;
                    int value = kvp.Value;

                    this.missionDictionary.Add(Convert.ToByte(key), Convert.ToByte(value));
                }
            }

            // The save is reached only when every step above succeeded; any exception skips it and
            // is logged below.
            DiggerUtils.SaveGameV2(this, fileName);

        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        finally
        {
            WorldGenerator.isRandomFromThread = false;
        }
    }

    /// <summary>
    /// Ensures activeTotalStats has exactly 50 entries before anything indexes it. An array of
    /// another length is discarded, not resized, so its old values are lost.
    /// </summary>
    public void checkTotalStats()
    {
        if (activeTotalStats == null ||
            activeTotalStats.Length != 50)
        {
            activeTotalStats = new long[50];
            for (int i = 0; i < activeTotalStats.Length; i++)
            {
                activeTotalStats[i] = 0;
            }
        }

    }

    public void increment(int id, bool withMinus)
    {
        incrementBy(id, 1, withMinus);
    }

    /// <summary>
    /// withMinus shifts the id down by 39 to reach the array index; for example id 45 updates entry
    /// 6. Without it the id is the index itself. An index outside 0..49 is ignored.
    /// </summary>
    public void incrementBy(int id, int howMany, bool withMinus)
    {
        if (withMinus) id = id - 39;
        checkTotalStats();

        if (activeTotalStats.Length <= id || id < 0) return;

        activeTotalStats[id] = activeTotalStats[id] + howMany;

    }

    /// <summary>
    /// The shift by 39 is always applied, matching incrementBy with withMinus true: id 39 reads
    /// entry 0 and id 88 reads entry 49. Ids below 39 or above 88 return -1.
    /// </summary>
    public long getStatsFor(int id)
    {
        id = id - 39;
        checkTotalStats();

        if (activeTotalStats.Length <= id || id < 0) return -1;

        return activeTotalStats[id];
    }

    /// <summary>
    /// Returns true when any of the Config.BUTTON_ACTIONS_COUNT slots holds this type.
    /// </summary>
    public bool checkIfIsActive(ActionButtonType buttonType)
    {
        for (int i = 0; i < Config.BUTTON_ACTIONS_COUNT; i++)
        {
            if (getActionIdForPos(i) == (int)buttonType) return true;
        }

        return false;
    }

    /// <summary>
    /// Writes the type into the first slot that reads None (or -1) and returns true, or returns
    /// false when no slot qualifies. It does not check whether the type already sits in another
    /// slot, so calling it twice can fill two slots.
    /// </summary>
    public bool setActionAsActive(ActionButtonType buttonType)
    {
        for (int i = 0; i < Config.BUTTON_ACTIONS_COUNT; i++)
        {
            if (getActionIdForPos(i) == -1
                || getActionIdForPos(i) == (int)ActionButtonType.None)
            {
                activeButtonActions[i] = (byte)buttonType;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Clears only the first slot holding this type by writing byte.MaxValue. Returns false when no
    /// slot holds the type.
    /// </summary>
    public bool setActionAsInActive(ActionButtonType buttonType)
    {
        for (int i = 0; i < Config.BUTTON_ACTIONS_COUNT; i++)
        {
            if (getActionIdForPos(i) == (int)buttonType)
            {
                activeButtonActions[i] = byte.MaxValue;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the stored id, or byte.MaxValue for a bad position. A null array, or one whose
    /// length differs from Config.BUTTON_ACTIONS_COUNT, is replaced by three slots set to
    /// byte.MaxValue, and that call returns byte.MaxValue.
    /// </summary>
    public int getActionIdForPos(int position)
    {
        if (activeButtonActions == null
            || activeButtonActions.Length != Config.BUTTON_ACTIONS_COUNT
            || position < 0
            || activeButtonActions.Length <= position)
        {
            if (activeButtonActions == null
            || activeButtonActions.Length != Config.BUTTON_ACTIONS_COUNT)
            {
                activeButtonActions = new byte[3];
                activeButtonActions[0] = byte.MaxValue;
                activeButtonActions[1] = byte.MaxValue;
                activeButtonActions[2] = byte.MaxValue;
            }
            return byte.MaxValue;
        }
        return activeButtonActions[position];
    }

    /// <summary>
    /// Places 7 bases. Base i takes its y from basePosRange[2i] up to basePosRange[2i+1], and
    /// Random.Range excludes that upper bound: base 0 lands at y 90..109 and base 6 at 6000..6499.
    /// Its x is drawn from 10 to MAX_WORLD_X - 11. Each entry is an int[2] of {x, y}, and every
    /// build flag resets to false.
    /// </summary>
    public void randomBases()
    {
        basePosition = new ArrayList();
        activeBaseBuilded = new bool[7];


        for (int i = 0; i < 7; i++)
        {
            activeBaseBuilded[i] = false;

            int[] onePos = new int[2];
            onePos[1] = UnityEngine.Random.Range(GameSaveData.basePosRange[i * 2],
                GameSaveData.basePosRange[i * 2 + 1]);
            onePos[0] = UnityEngine.Random.Range(10, Config.MAX_WORLD_X - 10);

            basePosition.Add(onePos);
        }
    }

    /// <summary>
    /// Each part level picks an entry from its Config table; for example drill level 2 gives
    /// MAX_DIGG_SPEED[2]. maxProgressBars is replaced first. A null activePartsLevels or an
    /// out-of-range level therefore leaves the stats partly updated, and the catch only logs.
    /// Explosion power, price bonuses and speeds are not recomputed here.
    /// </summary>
    public void recheckStatistics()
    {
        try
        {
            maxProgressBars = new float[2];
            maxProgressBars[(int)ProgressType.Life] = Config.MAX_LIFE[activePartsLevels[(int)UpgradePartItem.PART_MAX_LIFE]];
            maxProgressBars[(int)ProgressType.Fuel] = Config.MAX_FUEL[activePartsLevels[(int)UpgradePartItem.PART_FUEL]];

            activeWaitingTime = Config.MAX_LOWER_WAITING_ITEM_TIME[activePartsLevels[(int)UpgradePartItem.PART_WAITING_TIME]];
            activeLawaResistancePercent = Config.MAX_LAWA_RESISTANCE[activePartsLevels[(int)UpgradePartItem.PART_LAWA_RESISTANCE]];
            activeGasRersistancePercent = Config.MAX_GAS_RESISTANCE[activePartsLevels[(int)UpgradePartItem.PART_GAS_RESISTANCE]];
            activeShieldPercent = Config.MAX_ARMOR[activePartsLevels[(int)UpgradePartItem.PART_ARMOR]];
            activeMaxMineralsNumber = (short)Config.MAX_LOAD_ITEMS[activePartsLevels[(int)UpgradePartItem.PART_CAPACITY]];
            activeDiggSpeed = Config.MAX_DIGG_SPEED[activePartsLevels[(int)UpgradePartItem.PART_DRILL]];

        }
        catch
        {
            TORVOROBaseAbstract.e("Error in recheckStatistics");
        }

    }

    /// <summary>
    /// Starts a new game on world forWorldID and generates the grid and bases anew.
    /// activeTotalStats is not reset here, so the lifetime stats carry over.
    /// </summary>
    public void restartGame(int forWorldID = 0)
    {

        TORVOROBaseAbstract.i("Restarting game for world: " + forWorldID);

        isTutorial = false;

        worldTypeID = (byte) forWorldID;

        activeFieldArray = WorldGenerator.createWorld(false, worldTypeID);

        randomBases();

        activePositionX = 74f;
        activePositionY = 1.21f;
        activeProgressBars = new float[2];
        // Life starts at 70 and fuel at 5, against caps taken from level 0 of MAX_LIFE and
        // MAX_FUEL.
        activeProgressBars[(int)ProgressType.Life] = 70f;
        activeProgressBars[(int)ProgressType.Fuel] = 5f;
        maxProgressBars = new float[2];
        maxProgressBars[(int)ProgressType.Life] = Config.MAX_LIFE[0];
        maxProgressBars[(int)ProgressType.Fuel] = Config.MAX_FUEL[0];


        isBossDead = 0;

        activeScore = 0;
        activeHeight = 0;
        totalHeight = 0;

        // The starting money of 1000 also seeds totalMoney.
        activeMoney = 1000;

        totalMoney = activeMoney;

        activeExplosionPower = Config.MAX_EXPLOSION_POWER[0];
        activeSellMoneyBonus = Config.MAX_BETTER_PRICES_FOR_SELL[0];
        activeItemCostBonus = Config.MAX_LOWER_PRICE_FOR_ITEMS[0];
        activeWaitingTime = Config.MAX_LOWER_WAITING_ITEM_TIME[0];
        activeLawaResistancePercent = Config.MAX_LAWA_RESISTANCE[0];
        activeGasRersistancePercent = Config.MAX_GAS_RESISTANCE[0];
        activeShieldPercent = Config.MAX_ARMOR[0];
        activeMaxMineralsNumber =(short) Config.MAX_LOAD_ITEMS[0];
        activeMaxVelX = Config.MAX_SPEED_X[0];
        activeMaxVelY = Config.MAX_SPEED_Y[0];
        activeDiggSpeed = Config.MAX_DIGG_SPEED[0];

        activeMinerals = new short[Config.MINERAL_COST.Length];

        for (short i = 0; i < activeMinerals.Length; i++)
        {
            activeMinerals[i] = 0;
        }

        activeAction = new short[Config.ACTION_COST.Length];
        for (short i = 0; i < activeAction.Length; i++)
        {
            activeAction[i] = 0;
        }
        // The player starts with one of action 0.
        activeAction[0] = 1;

        int totalPostCount = 10;

        activePartsLevels = new byte[totalPostCount];
        for (int i = 0; i < totalPostCount; i++)
        {
            activePartsLevels[i] = 0;
        }

        activeDialogs = new byte[100];
        for (int i = 0; i < activeDialogs.Length; i++)
        {
            activeDialogs[i] = 0;
        }

        activeButtonActions = new byte[3];
        for (int i = 0; i < activeButtonActions.Length; i++)
        {
            activeButtonActions[i] = byte.MaxValue;
        }

        activeTotalMinerals = new short[50];
        for (int i = 0; i < activeTotalMinerals.Length; i++)
        {
            activeTotalMinerals[i] = 0;
        }

        // Left null rather than empty, so code that reads missionDictionary after a restart must
        // handle null.
        missionDictionary = null;


        //development values
        if (!TORVOROConst.isRelease)
        {
            // Non-release builds replace the starting stock with no money, 200 each of actions 0
            // to 5 and 200 of each mineral up to mineralTen. ACTION_COST needs at least 6 entries
            // for this to run.
            activeMoney = 0;
            activeAction[0] = 200;
            activeAction[1] = 200;
            activeAction[2] = 200;
            activeAction[3] = 200;
            activeAction[4] = 200;
            activeAction[5] = 200;

            for (int i = 0; i <= (int)MineralType.mineralTen; i++)
            {
                activeMinerals[i] = 200;
            }
        }
    }

    /// <summary>
    /// Keeps the old array's length, padded with the default up to lengthIfNotOK. Negative entries
    /// get the default value, and a null array gives lengthIfNotOK defaults. Any conversion error
    /// returns null.
    /// </summary>
    T[] convert<T>(int[] tableOld, int lengthIfNotOK, T defaulValue)
    {
        try
        {
            T[] newValues;

            if (tableOld == null)
            {
                //error of table numbers!!!
                TORVOROBaseAbstract.e("Miss field... ");
                newValues = new T[lengthIfNotOK];
                for (int i = 0; i < lengthIfNotOK; i++)
                {
                    newValues[i] = defaulValue;
                }
            }
            else
            {
                // Uses the longer of the two lengths. An old array of 4 with lengthIfNotOK 6 gives
                // 6 entries, the last 2 set to the default; an old array of 8 keeps all 8.
                newValues = new T[Math.Max(tableOld.Length, lengthIfNotOK)];
                for (int i = 0; i < newValues.Length; i++)
                {
                    if (tableOld.Length <= i)
                    {
                        newValues[i] = defaulValue;
                    }
                    else
                    {
                        int oneByte = tableOld[i];
                        if (oneByte < 0)
                        {
                            newValues[i] = defaulValue;
                        }
                        else
                        {
                            // A value too large for T, such as 300 for byte, makes
                            // Convert.ChangeType throw OverflowException, and the whole result
                            // becomes null.
                            newValues[i] = (T)Convert.ChangeType(oneByte, typeof(T));
                        }
                    }
                }
            }
            return newValues;
        }
        catch (Exception e)
        {
            TORVOROBaseAbstract.e("Error in convert - def: " + defaulValue);
            Debug.LogException(e);
            return null;
        }
    }

    /// <summary>
    /// Pads an ArrayList of boxed ints the same way as convert, but without the negative check. A
    /// value outside T's range, or an element that is not a boxed int, throws and null is returned.
    /// </summary>
    T[] convertList<T>(ArrayList tableOld, int lengthIfNotOK, T defaulValue)
    {
        try
        {
            T[] newValues;
            if (tableOld == null)
            {
                //error of table numbers!!!
                TORVOROBaseAbstract.e("Miss field... ");
                newValues = new T[lengthIfNotOK];
                for (int i = 0; i < lengthIfNotOK; i++)
                {
                    newValues[i] = defaulValue;
                }
            }
            else
            {
                newValues = new T[Math.Max(tableOld.Count, lengthIfNotOK)];
                for (int i = 0; i < newValues.Length; i++)
                {
                    if (tableOld.Count <= i)
                    {
                        newValues[i] = defaulValue;
                    }
                    else
                    {
                        int oneByte = (int)tableOld[i];
                        newValues[i] = (T)Convert.ChangeType(oneByte, typeof(T));
                    }
                }
            }
            return newValues;
        }
        catch (Exception e)
        {
            TORVOROBaseAbstract.e("Error in convertList - def: " + defaulValue);
            Debug.LogException(e);
            return null;
        }
    }

    /// <summary>
    /// Pads a bool array the same way; with T as bool each entry is copied unchanged. A null input
    /// gives lengthIfNotOK copies of the default.
    /// </summary>
    T[] convertBool<T>(bool[] tableOld, int lengthIfNotOK, T defaulValue)
    {
        try
        {
            T[] newValues;
            if (tableOld == null)
            {
                //error of table numbers!!!
                TORVOROBaseAbstract.e("Miss field... ");
                newValues = new T[lengthIfNotOK];
                for (int i = 0; i < lengthIfNotOK; i++)
                {
                    newValues[i] = defaulValue;
                }
            }
            else
            {
                newValues = new T[Math.Max(tableOld.Length, lengthIfNotOK)];
                for (int i = 0; i < newValues.Length; i++)
                {
                    if (tableOld.Length <= i)
                    {
                        newValues[i] = defaulValue;
                    }
                    else
                    {
                        bool oneByte = tableOld[i];
                        newValues[i] = (T)Convert.ChangeType(oneByte, typeof(T));
                    }
                }
            }
            return newValues;
        }
        catch (Exception e)
        {
            TORVOROBaseAbstract.e("Error in convertBool - def: " + defaulValue);
            Debug.LogException(e);
            return null;
        }
    }
}
