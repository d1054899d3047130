/*
 * Shows how many of one action item the player holds and spends one per click while the game is
 * running. Subclasses override updateText and onRunAction. The periodic customUpdate keeps the
 * label and the enabled state in sync with the shared activeAction counts.
 */
using UnityEngine;

public class ActionButtonScript : CustomTimeRefreshScript
{
    public UILabel numberOfItems;
    public ActionButtonType actionButtonType;
    public UISprite spriteButton;

    protected UIButton btn;

    private void Start()
    {
        updateNumberPerSecond = 10f;
        btn = GetComponent<UIButton>();
        spriteButton.spriteName = Game.factory().getActionTextureName((int)actionButtonType);

        updateText();
    }

    public override void customUpdate()
    {
        updateText();
    }

    protected virtual void updateText()
    {
        if (numberOfItems == null)
        {
            return;
        }

        numberOfItems.text = string.Empty + Game.game().activeAction[(int)actionButtonType];

        if (!btn)
        {
            return;
        }

        // With none left the button is disabled, so it can't be clicked to spend below zero.
        if (Game.game().activeAction[(int)actionButtonType] <= 0)
        {
            btn.SetState(UIButtonColor.State.Disabled, true);
            btn.isEnabled = false;
        }
        else
        {
            btn.SetState(UIButtonColor.State.Normal, true);
            btn.isEnabled = true;
        }
    }

    public virtual void onRunAction()
    {
        if (GameController.mainGS != GameLiveStatus.Run)
        {
            return;
        }

        // A negative count is reset to 0 here instead of being spent.
        if (Game.game().activeAction[(int)actionButtonType] <= 0)
        {
            Game.game().activeAction[(int)actionButtonType] = 0;
            return;
        }

        Game.game().activeAction[(int)actionButtonType]--;
        updateText();
    }
}
