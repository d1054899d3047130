/*
 * Holds a player's whole game state in wide types: int counters, float stats, ArrayList grids and
 * a Dictionary of mission entries. The constructor sizes the fixed arrays and takes the mineral
 * and action lengths from the Config cost tables. The world grid, base list and part levels start
 * as empty ArrayLists. GameSaveData.convertFromOld reads each field from an instance of this class
 * and narrows it into its own compact types.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class GameData
{
    public int gameDataNumber;
    public bool isTutorial;
    public float activePositionX = 67f;
    public float activePositionY = 1.21f;
    /// <summary>
    /// convertFromOld reads this as one ArrayList per world column, each holding boxed int cells;
    /// any column or cell it lacks counts as bad data.
    /// </summary>
    public ArrayList activeFieldArray;
    public int[] activeAction;
    public int[] activeMinerals;
    public ArrayList activePartsLevels;
    public float[] activeProgressBars;
    public float[] maxProgressBars;
    public int activeHeight;
    public int totalHeight;
    public int activeMoney;
    public int totalMoney;
    public int activeScore;
    public float activeExplosionPower;
    public float activeSellMoneyBonus;
    public float activeItemCostBonus;
    public float activeWaitingTime;
    public float activeLawaResistancePercent;
    public float activeGasRersistancePercent;
    public float activeShieldPercent;
    public int activeMaxMineralsNumber;
    public float activeMaxVelX;
    public float activeMaxVelY;
    public float activeDiggSpeed;
    public int[] activeDialogs;
    public bool[] activeBaseBuilded;
    public ArrayList basePosition;

    public int[] activeButtonActions;
    public int[] activeMissions;

    /// <summary>
    /// The constructor assigns a new empty dictionary again, so either way an instance starts with
    /// no mission entries.
    /// </summary>
    public Dictionary<int, int> missionDictionary = new Dictionary<int, int>();

    public int[] activeTotalMinerals;
    public int[] activeTotalStats;
    public int isBossDead;

    //MUST BE HERE - MAX LENGTH OF ROCK AND BASES!!!!
    public static int[] basePosRange = { 90, 110, 500, 600,
        1200, 1850, 2600, 3100, 4000, 4100, 4900, 5400, 6000, 6500};

    /// <summary>
    /// Arrays start zero-filled: 7 base flags, 2 progress bars, 100 dialog slots, 50 mineral
    /// totals, 50 stats and 3 button slots.
    /// </summary>
    public GameData()
    {
        activeFieldArray = new ArrayList();
        basePosition = new ArrayList();
        activePartsLevels = new ArrayList();
        activeBaseBuilded = new bool[7];
        activeProgressBars = new float[2];
        maxProgressBars = new float[2];

        activeMinerals = new int[Config.MINERAL_COST.Length];
        activeAction = new int[Config.ACTION_COST.Length];


        activeDialogs = new int[100];
        activeTotalMinerals = new int[50];

        activeButtonActions = new int[3];

        activeTotalStats = new int[50];

        missionDictionary = new Dictionary<int, int>();
    }

    public void checkSave()
    {

    }



}
