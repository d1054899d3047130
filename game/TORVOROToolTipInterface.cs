/*
 * Tooltip panel that sets its text and shows itself. It forces destroyOnHide off before hiding, so
 * a tooltip stays cached for reuse.
 */
using UnityEngine;

public class TORVOROToolTipInterface : TORVOROGuiPanelInterface
{
    public UILabel lTitle;
    public UILabel tooltipText;

    public void onShowAsTooltip(string text)
    {
        onShowAsTooltipStatic(text);
    }

    public void onShowAsTooltipStatic(string text)
    {
        if (tooltipText != null)
            tooltipText.text = text;
        onShow();
    }

    public override void onHide()
    {
        destroyOnHide = false;
        base.onHide();
    }
}
