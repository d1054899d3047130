/*
 * Runs the main menu scene. Awake registers the instance, then creates and shows each menu panel
 * so it exists before hiding them all. Unity's Start plays an ad and calls startGame when it ends.
 * The start override unlocks achievements, sets the music, shows the start panel and offers the
 * rate dialog when allowed. Pressing Escape quits the application.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuSC : TORVOROGameSceneController
{
    private static MainMenuSC instance;

    protected override void start()
    {
        if (Game.config() != null)
        {
            Game.config().unlockAchievements();
        }
        // Selects menu music by its index.
        FactorySoundManager.factory().updateMusic(1);
        StartActions.create().onShow();
        if (RateGamePanelActions.create().canOpenDialog())
        {
            RateGamePanelActions.create().onShow();
        }
    }

    protected override void resume()
    {
        StartActions.create().onShow();
    }

    public static MainMenuSC @get()
    {
        return instance;
    }

    void Awake()
    {
        CtrlID = Guid.NewGuid().ToString();
        instance = this;
        TORVOROBaseAbstract.d("====== Creating " + GetType().Name + " instance =====");

        enableAllUIForCreate();
        hideAllUI();
    }

    public override void hideAllUI()
    {
        TORVOROGuiPanelInterface.hideAllIfExist();
    }

    protected override void enableAllUIForCreate()
    {
        RateGamePanelActions.create().onShow();
        StartActions.create().onShow();
        ShopIAPAction.create().onShow();
        ChooseWorldPanel.create().onShow();
        PanelMultipleSaveLoadActions.create().onShow();
    }

    // Use this for initialization
    void Start()
    {
        TORVOROOurAds.ads().showAds(new AdsDelegateEndAds(delegate ()
         {
             startGame();
         }));
    }

    // Update is called once per frame
    private void LateUpdate()
    {
        // GetKeyUp fires once on release, so holding the key does not repeat the quit call.
        if (Input.GetKeyUp(KeyCode.Escape))
            Application.Quit();
    }
}
