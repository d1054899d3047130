/*
 * Shows, without any click handling, the current count of one action item next to its icon,
 * refreshed through customUpdate.
 */
using UnityEngine;

public class ActionNumberScript : CustomTimeRefreshScript
{
    public ActionButtonType actionButtonType;
    public UILabel numberOfItems;
    public UISprite spriteButton;

    public void initButtonAs(ActionButtonType buttonType)
    {
        actionButtonType = buttonType;
        spriteButton.spriteName = Game.factory().getActionTextureName((int)actionButtonType);
        customUpdate();
    }

    public override void customUpdate()
    {
        numberOfItems.text = string.Empty + Game.game().activeAction[(int)actionButtonType];
    }
}
