/*
 * Shows which action occupies the selection slot given by btnID, and empties that slot when
 * clicked.
 */
using UnityEngine;

public class ActionSelectedBtnScript : TORVOROButtonBaseScript
{
    public UnityEngine.GameObject deleteBtn;
    public UISprite spriteButton;
    private TORVOROButton btn;

    public override void onAwake()
    {
        btn = GetComponent<TORVOROButton>();
    }

    protected override void initButton()
    {
        refresh();
    }

    public override void refresh()
    {
        int actionId = Game.game().getActionIdForPos(btnID);

        // Ids outside 0..250 count as an empty slot: no icon, no delete marker, and the button is
        // disabled.
        if (actionId < 0 || actionId > 250)
        {
            spriteButton.spriteName = string.Empty;
            deleteBtn.SetActive(false);
            btn.disableBtn();
        }
        else
        {
            spriteButton.spriteName = Game.factory().getActionTextureName(actionId);
            deleteBtn.SetActive(true);
            btn.enableBtn();
        }
    }

    public override void onClickedButton()
    {
        Game.soundPlayer().playBtnBack();
        int actionId = Game.game().getActionIdForPos(btnID);
        Game.game().setActionAsInActive((ActionButtonType)actionId);
        refresh();
        // The parent is notified with -1 after the slot has been emptied.
        notifyParentWithId(-1);
    }
}
