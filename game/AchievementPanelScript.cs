/*
 * Pops up a notification panel that either announces a newly recorded mineral or tells the player
 * that new missions were unlocked. Callers pick the kind through showWithText or showPanelAs.
 * panelType then decides which labels and icon get filled before the Animator receives its show
 * trigger. Closing goes through the hide trigger and onAnimationEnded, which deactivates the
 * object, clears the visible flag and calls endDelegate with null.
 */
using UnityEngine;


public class AchievementPanelScript : MonoBehaviour
{
    private Animator mAnim;
    private MineralType mineralType;
    /// <summary>
    /// Chooses both the content that is filled in and what a click does. Mission panels open the
    /// missions tab instead of closing after a delay.
    /// </summary>
    private PanelType panelType = PanelType.PANEL_ACHIEVEMENT;
    public DelegateOnFinishAction endDelegate;
    public UI2DSprite icoImage;
    public UILabel tvDescription;
    public UILabel tvTitle;
    protected float timerWaiting = 0f;
    private bool isVisibleDialog = false;

    private void Awake()
    {
        mAnim = GetComponent<Animator>();
        mAnim.enabled = true;
        // Jumps the idle state to its end (normalized time 1), so the panel starts in its resting
        // pose instead of playing idle from the start.
        mAnim.Play("idle", 0, 1f);
    }

    public bool isVisible()
    {
        return isVisibleDialog;
    }

    private void fillDialogAndShow()
    {
        gameObject.SetActive(true);

        if (panelType == PanelType.PANEL_ACHIEVEMENT)
        {
            showAchievement();
        }
        else if (panelType == PanelType.PANEL_MISSION)
        {
            showMission();
        }

        // The panel counts as visible as soon as the show trigger is set, not when the animation
        // finishes, and isVisible reports this flag.
        isVisibleDialog = true;

        if (!gameObject.activeSelf)
        {
            return;
        }

        mAnim.SetTrigger("show");
    }

    private void showAchievement()
    {
        tvTitle.text = TORVOROLoc.Get("text_wiki_mineral_title");

        int ix = (int)mineralType;
        if (Game.game().worldTypeID == 1)
        {
            ix += 50;
        }

        // The displayed name depends on both the mineral and the current world type.
        tvDescription.text = Config.getMineralName((int)mineralType, Game.game().worldTypeID);
        icoImage.sprite2D = Game.factory().getMineral(mineralType);
    }

    private void showMission()
    {
        tvTitle.text = TORVOROLoc.Get("unlocked_new_missions");
        tvDescription.text = TORVOROLoc.Get("check_your_mission_panel");
        icoImage.sprite2D = Game.factory().boardIcoTexture;
    }

    public void setMineralType(MineralType minType)
    {
        mineralType = minType;
    }

    public void showWithText(MineralType minType)
    {
        setMineralType(minType);
        showPanelAs(PanelType.PANEL_ACHIEVEMENT);
    }

    public void showPanelAs(PanelType showAs)
    {
        panelType = showAs;
        fillDialogAndShow();
    }

    public void forceHide()
    {
        isVisibleDialog = false;

        if (!gameObject.activeSelf)
        {
            return;
        }

        mAnim.SetTrigger("hide");
    }

    public void onAnimationEnded()
    {
        isVisibleDialog = false;
        gameObject.SetActive(false);

        if (endDelegate != null)
        {
            endDelegate(null);
        }
    }

    public void onClickOnPanel()
    {
        mAnim.SetTrigger("hide");

        if (panelType == PanelType.PANEL_MISSION)
        {
            GameController.get().pauseGame();
            // The game stays paused while tab 3 of the shop panel is open; closing that panel
            // finishes this one and resumes play.
            PanelMyShoopsActions.create().onShow().openTab(3).setDelegate(delegate (int dialogId, TORVORODialogButtonType dialogReturnType)
            {
                onAnimationEnded();
                GameController.get().resumeGame();
            });
        }
        else
        {
            // Non-mission panels finish after a 200-unit delay, which lets the hide trigger play
            // before the object is deactivated.
            TORVOROThread.onPostStart(this, 200, delegate ()
            {
                onAnimationEnded();
            });
        }
    }
}
