/*
 * Runs the in-game scene: Awake registers the instance behind every static getter, freezes time,
 * builds the main panels and then hides them, and Start schedules startGame after a short delay.
 * The start override loads saved data, places the world and bases, and in a delayed callback
 * starts the players and chains the start tutorial and daily reward before resuming play. Each
 * frame, Update reads the shared mainGS and the life and fuel bars to raise the respawn panel,
 * runs one-time dialogs, and shows or hides foreground objects by player depth. Dialogs pause the
 * game and record in activeDialogs that they were seen; tutorials and money checks go through
 * static helpers.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : TORVOROGameSceneController
{
    /// <summary>
    /// Prefab cloned once per base position in createBases; each clone must carry a BuildBaseScript
    /// component.
    /// </summary>
    public GameObject baseBuilder;
    /// <summary>
    /// Deactivated by the delayed startup callback, if assigned.
    /// </summary>
    public BossController bossObj;

    /// <summary>
    /// Update keeps this visible while the map is open or the player is at or above y = -10, and
    /// hides it below that.
    /// </summary>
    public GameObject staticForegroundObjects;

    public InfoDialogAction infoDialogUI;

    public AchievementPanelScript achevementDialog;

    /// <summary>
    /// One BuildBaseScript per base that createBases created without error, in basePosition order.
    /// It stays null until createBases runs; both nearest-base queries build it on demand.
    /// </summary>
    private ArrayList arrayBases;

    /// <summary>
    /// Static so other components can read it; MovableHorizontalArea only scrolls while it is Run.
    /// Die makes Update raise the respawn panel, and start and resume set it back to Run.
    /// </summary>
    public static GameLiveStatus mainGS = GameLiveStatus.Pause;

    public GameWorld gameWorldObj;

    private RespawnUI endGameUI;
    private GameActions mainUI;
    private MapActions mapUI;
    /// <summary>
    /// Filled on first use by getPlayer.
    /// </summary>
    private Player playerObj;

    /// <summary>
    /// Index of the language the next nextLanguage call applies.
    /// </summary>
    private int lastLang = 0;

    /// <summary>
    /// Assigned in Awake; every static getter reads it, so they return null or fail if called
    /// before this controller has woken.
    /// </summary>
    private static GameController instance;

    private TutorialGui tutorialUI;

    public static BossController getBossCtr()
    {
        return @get().bossObj;
    }

    public static GameWorld getGameWorld()
    {
        return @get().gameWorldObj;
    }

    /// <summary>
    /// Creates the panel on first request and caches it on the instance; getMainUI and getMapUI
    /// follow the same pattern.
    /// </summary>
    public static RespawnUI getEndGameUI()
    {
        if (@get().endGameUI == null)
        {
            @get().endGameUI = RespawnUI.create();
        }
        return @get().endGameUI;
    }

    public static GameActions getMainUI()
    {
        if (@get().mainUI == null)
        {
            @get().mainUI = GameActions.create();
        }
        return @get().mainUI;
    }

    public static MapActions getMapUI()
    {
        if (@get().mapUI == null)
        {
            @get().mapUI = MapActions.create();
        }
        return @get().mapUI;
    }

    /// <summary>
    /// Re-fetches when the cached reference is null, which in Unity includes a destroyed player
    /// object.
    /// </summary>
    private Player getPlayer()
    {
        if (playerObj == null)
        {
            playerObj = InGameController.getPlayer();
        }
        return playerObj;
    }

    /// <summary>
    /// Cycles through the language list. With three languages, successive calls apply indexes 0, 1
    /// and 2, then wrap to 0. The bounds check runs before indexing, so it also resets if the list
    /// is shorter than the stored index.
    /// </summary>
    public void nextLanguage()
    {
        if (TORVOROLocalization.mLanguages.Length <= lastLang)
        {
            lastLang = 0;
        }
        String lang = TORVOROLocalization.mLanguages[lastLang];
        Game.config().updateLanguageForce(lang);
        lastLang += 1;
    }

    public static GameController @get()
    {
        return instance;
    }

    protected override void enableAllUIForCreate()
    {
        // Stored in the fields so the lazy getters and resume reuse these instances instead of
        // creating new ones.
        mainUI = (GameActions)GameActions.create().onShow();
        mapUI = (MapActions)MapActions.create().onShow();
        UserPanelActions.create().onShow();
        PanelMyShoopsActions.create().onShow();
    }

    /// <summary>
    /// Input is hidden and reset only when an input instance exists; the panels are hidden either
    /// way.
    /// </summary>
    public override void hideAllUI()
    {
        if (DiggerInputManager.input() != null)
        {
            DiggerInputManager.setVisibility(false);
            DiggerInputManager.reset();
        }
        TORVOROGuiPanelInterface.hideAllIfExist();
    }

    public override void share(String toShare, bool withImage)
    {
        UM_ShareUtility.ShareMedia(string.Empty, toShare);
    }

    /// <summary>
    /// Only hides and resets input; it does not change mainGS or the time scale.
    /// </summary>
    protected override void pause()
    {
        if (DiggerInputManager.input() != null)
        {
            DiggerInputManager.setVisibility(false);
            DiggerInputManager.reset();
        }
    }

    protected override void resume()
    {
        if (DiggerInputManager.input() != null)
        {
            DiggerInputManager.setVisibility(true);
            DiggerInputManager.reset();
        }
        // Uses the field rather than getMainUI, so it relies on enableAllUIForCreate having set
        // mainUI during Awake.
        mainUI.onShow();
        mainGS = GameLiveStatus.Run;
    }

    /// <summary>
    /// Shows the loading screen, reloads config, and resets game data for the current world. It
    /// then replaces this scene with the one at build index worldTypeID + 2, so world 1 loads index
    /// 3.
    /// </summary>
    protected override void restart()
    {
        Game.@get().startLoadingScreen();
        Game.@get().loadConfig();
        Game.game().restartGame(Game.game().worldTypeID);
        SceneManager.LoadSceneAsync(Game.game().worldTypeID + 2, LoadSceneMode.Single);
    }

    protected override void start()
    {
        TORVOROBaseAbstract.i("STARTING GAME....");
        // Time stays frozen while saved data loads and bases are built.
        Time.timeScale = 0;
        mainGS = GameLiveStatus.Run;

        if (Game.@get() != null)
        {
            if (Game.@get().isLoadingGame)
            {
                Game.@get().loadGame();
            }
        }

        // Positions the world before bases are parented to it; the callback repositions again
        // after the players start.
        getGameWorld().repositionWorld();
        createBases();
        Time.timeScale = 0;
        // Runs after a 200 ms delay. It unfreezes time, starts the players and hides the loading
        // screen. Every branch then ends by showing the main panel and input and resuming the
        // game.
        TORVOROThread.onPostStart(Game.@get(), 200, new RunOnThread(delegate ()
        {
            Time.timeScale = 1;
            InGameController.@get().restartPlayers(Game.game());
            InGameController.@get().startPlayers();
            getGameWorld().repositionWorld();

            Game.@get().isLoadingGame = false;
            Game.@get().stopLoadingScreen();

            if (bossObj != null)
            {
                bossObj.gameObject.SetActive(false);
            }

            // When the start tutorial can still show, it runs first and the daily reward follows
            // from its end delegate; otherwise the reward shows at once.
            if (TutorialGui.canShowTutorialFor(TutorialType.TUTORIAL_START))
            {
                GameActions.create().onShow();
                DiggerInputManager.setVisibility(true);
                showTutorialFor(TutorialType.TUTORIAL_START, new AdsDelegateEndAds(delegate ()
                {
                    RewardAchieveGUI.onShowRandomDailyReward(new AdsDelegateEndAds(delegate ()
                    {
                        GameActions.create().onShow();
                        DiggerInputManager.setVisibility(true);
                        resumeGame();
                    })
                    );
                })
                    );
            }
            else
            {
                RewardAchieveGUI.onShowRandomDailyReward(new AdsDelegateEndAds(delegate ()
                {
                    GameActions.create().onShow();
                    DiggerInputManager.setVisibility(true);
                    resumeGame();
                })
                    );
            }
        }));
    }

    public void finishAndEndGame()
    {
        // Written before the early return below, so repeated calls still set it.
        Game.game().isBossDead = 2;

        // Returns early if the end panel is already showing so repeated calls do not save twice,
        // stack panels or run the game behind the panel.
        if (EndGamePanelActions.create().isActiveAndEnabled) return;
        // Unfreezes time so the delayed callback below can run before the end panel freezes it
        // again.
        Time.timeScale = 1;

        hideAllUI();

        Game.@get().saveAchievements();

        // Checks again after the 100 ms delay, because another call may have opened the panel in
        // the meantime.
        TORVOROThread.onPostStart(this, 100, new RunOnThread(delegate ()
         {
             if (EndGamePanelActions.create().isActiveAndEnabled) return;
             Time.timeScale = 0;
             EndGamePanelActions.create().onShow();
         }));
    }

    private void Awake()
    {
        // Each controller instance gets a fresh identifier.
        CtrlID = Guid.NewGuid().ToString();
        instance = this;
        TORVOROBaseAbstract.d("====== Creating " + GetType().Name + " instance =====");
        enableAllUIForCreate();
        hideAllUI();
        // Game time stays frozen from creation until the startup callback sets the scale back to
        // 1.
        Time.timeScale = 0;
        Game.@get().startLoadingScreen();

        useGUILayout = false;
    }

    private void Start()
    {
        // Delays startGame by 500 ms after Unity's Start.
        TORVOROThread.onPostStart(this, 500, new RunOnThread(delegate ()
         {
             startGame();
         }));
    }

    /// <summary>
    /// Converts field indexes to world units, with rows growing downward. For example, with a 2 by
    /// 2 box size, field (3, 5) becomes position (6, -10).
    /// </summary>
    public void forceRepositionWorldForPlayerToField(long fieldX, long fieldY)
    {
        double x = ((double)fieldX) * Game.worldBoxSize.x;
        double y = ((double)(-fieldY)) * Game.worldBoxSize.y;
        forceRepositionWorldForPlayerToPos(x, y);
    }

    public void forceRepositionWorldForPlayerToPos(double posX, double posY)
    {
        // Any teleport leaves boss mode.
        Game.isBossMode = false;

        // Out-of-range requests are clamped to fixed fallback coordinates before use.
        if (posY > 100) posY = 2.2f;
        if (posX < 0) posX = 1;

        if (posY < -12800)
        {
            posY = -12799.099609375;
            posX = 2.62f;
        }

        var x = posX;
        var y = posY;

        // Tile indexes are truncated quotients, and the row uses the absolute value. With a 2 by 2
        // box, position (6.5, -10.3) gives tile (3, 5).
        var posTileX = (int)(x / Game.worldBoxSize.x);
        var posTileY = (int)Math.Abs(y / Game.worldBoxSize.y);

        // Clears the target tile so the player is not placed inside a mineral.
        if (GameWorldHelper.isEmptyInWorld(posTileX, posTileY) == false)
        {
            GameWorldHelper.setWorld(posTileX, posTileY, MineralType.mineralNone);
        }

        // Row posTileY - 1 is the tile directly above the player; stone there is swapped for
        // field.
        var nextPos = GameWorldHelper.getWorld(posTileX, posTileY - 1);
        if (nextPos == MineralType.mineral_stone || nextPos == MineralType.mineral_stone_2)
        {
            GameWorldHelper.setWorld(posTileX, posTileY - 1, MineralType.mineralField);
        }
        Player p = InGameController.getPlayer();
        p.waitForMapUpdate(true);
        p.gameObject.transform.position = new Vector3((float)x, (float)y,
            p.gameObject.transform.position.z);

        InGameController.@get().updatePlayerCam();
        InGameController.getGameWorld().movableObject = p.gameObject.transform;
        InGameController.getGameWorld().repositionWorld();

        // The position is written again and the world repositioned a second time, so the last pass
        // starts from the requested coordinates whatever the first pass did to the transform.
        p.gameObject.transform.position = new Vector3((float)x, (float)y,
            p.gameObject.transform.position.z);

        InGameController.getGameWorld().repositionWorld();
    }

    public void openIAPShoop()
    {
        Game.@get().onOpenShopUI(null).onOpenDiamontShop();
    }

    /// <summary>
    /// Leaves the world for the menu scene; whatever was not saved is dropped.
    /// </summary>
    public void goToMainMenu()
    {
        hideAllUI();
        Time.timeScale = 1;
        SceneManager.LoadSceneAsync(TORVOROLevelConfig.LevelID.MenuView);
    }

    public void onStackUserClicked()
    {
        getMainUI().onShowTeleportScript();
    }

    public bool isMapOpened()
    {
        if (mapUI != null && mapUI.isActiveAndEnabled)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Every path returns false. The method's effect is its side work: it does nothing while a
    /// tutorial is open, raises the respawn panel when the player is dead, and otherwise pauses and
    /// shows the pause panel if the main panel is visible.
    /// </summary>
    public bool needToPauseGame()
    {
        if (@get().isAnyTutorialOpened())
        {
            return false;
        }

        // The player counts as dead in the Die state or when life or fuel is zero or below.
        if (mainGS == GameLiveStatus.Die || Game.game().activeProgressBars[(int)ProgressType.Life] <= 0 || Game.game().activeProgressBars[(int)ProgressType.Fuel] <= 0)
        {
            if (getEndGameUI().isActiveAndEnabled) return false;
            getEndGameUI().onShow();
            return false;
        }
        if (getMainUI().isActiveAndEnabled)
        {
            @get().pauseGame();
            PauseActions.create().onShow();
        }
        return false;
    }

    private void Update()
    {
        if (mainGS == GameLiveStatus.Die || Game.game().activeProgressBars[(int)ProgressType.Life] <= 0 || Game.game().activeProgressBars[(int)ProgressType.Fuel] <= 0)
        {
            // Waits for the dying animation to finish before pausing and showing the respawn
            // panel. Once the panel is showing, each later frame returns here.
            if (!InGameController.getPlayer().isDyingAnimation)
            {
                if (getEndGameUI().isActiveAndEnabled)
                {
                    return;
                }
                pauseGame();
                getEndGameUI().onShow();
            }
            return;
        }

        // While the map is open, the foreground is forced visible and the rest of Update,
        // including dialogHandler, is skipped.
        if (@get().isMapOpened())
        {
            if (staticForegroundObjects.activeSelf) return;
            staticForegroundObjects.SetActive(true);
            return;
        }

        // One-time dialogs are not checked while the state is Start.
        if (mainGS != GameLiveStatus.Start)
        {
            dialogHandler();
        }

        if (getPlayer().transform.position.y < -10)
        {
            if (!staticForegroundObjects.activeSelf) return;
            staticForegroundObjects.SetActive(false);
        }
        else
        {
            if (staticForegroundObjects.activeSelf) return;
            staticForegroundObjects.SetActive(true);
        }
    }

    /// <summary>
    /// Refills life and fuel to their maximums, restarts the player, announces the new life, forces
    /// a save and resumes play.
    /// </summary>
    public virtual void buyNewLifeForDiggi(bool isFreeLife)
    {
        Game.game().activeProgressBars[(int)ProgressType.Life] = Game.game().maxProgressBars[(int)ProgressType.Life];
        Game.game().activeProgressBars[(int)ProgressType.Fuel] = Game.game().maxProgressBars[(int)ProgressType.Fuel];

        InGameController.@get().restartPlayerAfterDeath(Game.game(), false);

        getMainUI().showActionAs(Localization.Get("action_player_new_life_bought", true), ActionTextType.ACTION_NORMAL, true);

        Game.@get().forceSave();

        resumeGame();
    }

    public virtual void buyNewLifeForDiggi(bool isFreeLife, float posX, float posY)
    {
        Game.game().activeProgressBars[(int)ProgressType.Life] = Game.game().maxProgressBars[(int)ProgressType.Life];
        Game.game().activeProgressBars[(int)ProgressType.Fuel] = Game.game().maxProgressBars[(int)ProgressType.Fuel];
        // Writes the given position into the game data before that data is passed to the restart
        // call.
        Game.game().activePositionX = posX;
        Game.game().activePositionY = posY;
        InGameController.@get().restartPlayerAfterDeath(Game.game(), false);

        getMainUI().showActionAs(Localization.Get("action_player_new_life_bought", true), ActionTextType.ACTION_NORMAL, true);

        Game.@get().forceSave();

        resumeGame();
    }

    /// <summary>
    /// Skips ids outside activeDialogs and entries already marked 1; messageClicked sets the mark,
    /// so each dialog shows only once.
    /// </summary>
    public void showDialogMessage(DialogActionsTypes messageID)
    {
        if (((int)messageID) < 0 || Game.game().activeDialogs.Length <= ((int)messageID))
        {
            return;
        }

        if (Game.game().activeDialogs[(int)messageID] == 1)
        {
            return;
        }

        showDialog(messageID);
    }

    /// <summary>
    /// Ignores the seen mark, but clicking OK still sets it through messageClicked.
    /// </summary>
    public void showAlwaysDialogMessage(DialogActionsTypes messageID)
    {
        if (((int)messageID) < 0 || Game.game().activeDialogs.Length <= ((int)messageID))
        {
            return;
        }

        showDialog(messageID);
    }

    public void showErrorMessage(String message)
    {
    }

    public void showInfoDialog(string stringTextId)
    {
        // Records whether time was running before pausing, so closing the dialog resumes only play
        // that was already running.
        bool goResume = true;
        if (Time.timeScale < 0.1) goResume = false;
        pauseGame();
        DialogUtils.showOKDialog(Localization.Get("info_dialog_" + stringTextId, true), Localization.Get("dialog_title_info", true)
                                                                                               , new DelegateOnDialogClicked(delegate (int dialogId, TORVORODialogButtonType dialogReturnType)
                                                                                               {
                                                                                                   if (goResume)
                                                                                                   {
                                                                                                       resumeGame();
                                                                                                   }
                                                                                               }));
    }

    private void showDialog(DialogActionsTypes messageID)
    {
        pauseGame();

        // The text key is built from the enum's numeric value, so value 4 reads "dialog_4".
        DialogUtils.showOKDialog(TORVOROLoc.Get("dialog_" + (int)messageID), TORVOROLoc.Get("dialog_title_message")
            , new DelegateOnDialogClicked(delegate (int dialogId, TORVORODialogButtonType dialogReturnType)
            {
                messageClicked(true, messageID);
            }));
    }

    public void showOKDialog(string msg)
    {
        pauseGame();

        DialogUtils.showOKDialog(msg, TORVOROLoc.Get("dialog_title_message")
            , new DelegateOnDialogClicked(delegate (int dialogId, TORVORODialogButtonType dialogReturnType)
            {
                // Reuses messageClicked with a fixed id, so closing this dialog also marks that
                // entry as seen and resumes.
                messageClicked(true, DialogActionsTypes.DIALOG_BUILD_BASE_FAILED_NOT_ENOUGHT_RESOURCES);
            }));
    }

    /// <summary>
    /// Only negative ids are rejected here. Callers pass ids that showDialogMessage or
    /// showAlwaysDialogMessage already bounds-checked, or a fixed id.
    /// </summary>
    public void messageClicked(bool isOK, DialogActionsTypes messageID)
    {
        if (((int)messageID) < 0)
        {
            return;
        }

        if (messageID == DialogActionsTypes.DIALOG_GIFT_MINUS_500)
        {
            // Applied on each click of this dialog.
            Game.game().activeMoney += 10000;
        }

        Game.game().activeDialogs[(int)messageID] = 1;

        resumeGame();
    }

    public void dialogHandler()
    {
        // Does nothing while time is frozen.
        if (Time.timeScale < 0.1f)
        {
            return;
        }

        // Only an exact match triggers the dialog; after it has been clicked, the seen mark in
        // showDialogMessage stops repeats.
        if (Game.game().activeHeight == -500)
        {
            @get().showDialogMessage(DialogActionsTypes.DIALOG_GIFT_MINUS_500);
            return;
        }
    }

    /// <summary>
    /// Generates base positions if none exist, then instantiates one base per position under the
    /// game world. Each base copies the built flag at the same index. An entry that throws is
    /// logged and left out of arrayBases, and the loop continues with the rest.
    /// </summary>
    private void createBases()
    {
        if (Game.game().basePosition == null)
        {
            TORVOROBaseAbstract.d("===== Creating bases ======");

            Game.game().randomBases();
        }

        arrayBases = new ArrayList();
        for (int i = 0; i < Game.game().basePosition.Count; i++)
        {
            try
            {
                int[] basePos = (int[])Game.game().basePosition[i];
                GameObject baseObject;
                baseObject = Instantiate(baseBuilder);

                BuildBaseScript oldBase = baseObject.GetComponent<BuildBaseScript>();
                oldBase.transform.SetParent(getGameWorld().transform);
                oldBase.isAlreadyBuild = Game.game().activeBaseBuilded[i];
                oldBase.createBase(basePos, i);
                arrayBases.Add(oldBase);
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }
    }

    /// <summary>
    /// Scans unbuilt bases for the one closest to the player. It returns (9999999, 9999999) when
    /// none exist, leaving the label untouched, and (9999998, 9999998) when the nearest is within 1
    /// unit. Bases at 5.7 and 3.2 set the label to "3" and return the second position.
    /// </summary>
    public Vector2 getNearestBaseToBuild(UILabel tvDistance)
    {
        if (Game.game().basePosition == null || arrayBases == null)
        {
            createBases();
        }

        float nearestBase = 9999999;
        Vector2 nearestBaseVec2 = Vector2.zero;
        for (int i = 0; i < arrayBases.Count; i++)
        {
            BuildBaseScript bs = (BuildBaseScript)arrayBases[i];
            if (bs == null) continue;
            if (bs.isAlreadyBuild) continue;

            float normD = Vector2.Distance(getPlayer().transform.position, bs.transform.position);
            if (normD < nearestBase)
            {
                nearestBase = normD;
                nearestBaseVec2 = bs.transform.position;
            }
        }

        if ((int)nearestBase == 9999999)
        {
            return new Vector2(9999999, 9999999);
        }

        if (tvDistance != null)
        {
            tvDistance.text = string.Empty + (int)nearestBase;
        }

        if ((int)nearestBase <= 1) return new Vector2(9999998, 9999998);

        return nearestBaseVec2;
    }

    /// <summary>
    /// Also counts two fixed points as built candidates, so a distance is always found. The label
    /// is written before the sentinel checks, and a distance of 1 or less returns (9999998,
    /// 9999998).
    /// </summary>
    public Vector2 getNearestBuildedBase(UILabel tvDistance)
    {
        if (Game.game().basePosition == null || arrayBases == null)
        {
            createBases();
        }

        float nearestBase = 9999999;
        Vector2 nearestBaseVec2 = Vector2.zero;

        float normD = Vector2.Distance(getPlayer().transform.position, new Vector2(78, 1));
        if (normD < nearestBase)
        {
            nearestBase = normD;
            nearestBaseVec2 = new Vector2(78, 1);
        }

        normD = Vector2.Distance(getPlayer().transform.position, new Vector2(107.5f, 1));
        if (normD < nearestBase)
        {
            nearestBase = normD;
            nearestBaseVec2 = new Vector2(107.5f, 1);
        }

        for (int i = 0; i < arrayBases.Count; i++)
        {
            BuildBaseScript bs = (BuildBaseScript)arrayBases[i];
            if (bs == null) continue;
            if (!bs.isAlreadyBuild) continue;

            normD = Vector2.Distance(getPlayer().transform.position, bs.transform.position);
            if (normD < nearestBase)
            {
                nearestBase = normD;
                nearestBaseVec2 = bs.transform.position;
            }
        }

        if (tvDistance != null)
        {
            tvDistance.text = string.Empty + (int)nearestBase;
        }

        if ((int)nearestBase == 9999999) nearestBaseVec2 = new Vector2(nearestBase, nearestBase);

        if ((int)nearestBase <= 1) return new Vector2(9999998, 9999998);

        return nearestBaseVec2;
    }

    /// <summary>
    /// Returns true when the buy panel does not need to open. When onShowFor opens it, the return
    /// is false and the purchase continues through delegateBuy.
    /// </summary>
    public static bool checkMoney(int totalMoney, IBuyInterface delegateBuy, bool allowBuyViaAds)
    {
        return @get().checkIfEnoughtMoney(totalMoney, delegateBuy, allowBuyViaAds);
    }

    private bool checkIfEnoughtMoney(int totalMoney, IBuyInterface delegateBuy, bool allowBuyViaAds)
    {
        if (BuyPanelActions.create().onShowFor(totalMoney, delegateBuy, allowBuyViaAds))
        {
            return false;
        }
        return true;//przeszlo check money - mozesz zrobic wszystko....
    }

    public static void showTutorialFor(TutorialType typeTut, AdsDelegateEndAds endTutorialDel = null)
    {
        // Runs the end delegate at once when this tutorial cannot show, so chained flows such as
        // the start sequence still continue.
        if (!TutorialGui.canShowTutorialFor(typeTut))
        {
            if (endTutorialDel != null) endTutorialDel();
            return;
        }

        // Returns without calling the end delegate when another tutorial is already open.
        if (@get().isAnyTutorialOpened())
        {
            return;
        }

        // Tutorials pause the game, except the game-start tutorial, which runs in real time. One
        // that stops running play and has no end delegate gives the time back when it closes.
        if (endTutorialDel == null && Time.timeScale > 0.1f)
        {
            endTutorialDel = delegate () { Time.timeScale = 1; };
        }
        Time.timeScale = 0;
        if (typeTut == TutorialType.TUTORIAL_GAMESTART)
        {
            Time.timeScale = 1;
        }
        // One tutorial panel is created lazily and reused for every tutorial type.
        TutorialGui tutgui = @get().createTutorialIfNotExist();
        tutgui.endDelegate = endTutorialDel;
        tutgui.onShowTutorial(typeTut);
    }

    public bool isTutorialOpened(TutorialType tutType)
    {
        if (tutorialUI != null && tutorialUI.isActiveAndEnabled && tutorialUI.currentOpenTutorial == tutType)
        {
            return true;
        }
        return false;
    }

    public bool isAnyTutorialOpened()
    {
        if (tutorialUI != null && tutorialUI.isActiveAndEnabled)
        {
            return true;
        }
        return false;
    }

    public TutorialGui createTutorialIfNotExist()
    {
        if (tutorialUI == null)
        {
            tutorialUI = TutorialGui.create();
        }
        return tutorialUI;
    }

    public void onGoNextWithTutorial()
    {
        // Does nothing if no tutorial panel has been created yet.
        if (tutorialUI == null) return;
        tutorialUI.onGoNextWithTutorial();
    }
}
