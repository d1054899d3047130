/*
 * Base for components that fill a UILabel from a localization key and then let a subclass style it
 * through formatLabelAs. Awake registers the label with the font manager, and both Awake and Start
 * refresh the text.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public abstract class TORVOROLabelFormatScript : TORVOROFont
{
    UILabel tvLabel;

    bool wasFormatted;

    void Awake()
    {
        tvLabel = GetComponent<UILabel>();
        // With no font manager the label is not registered, and only the refresh in Start runs.
        if (TORVOROFontMgr.mgr() == null)
        {
            return;
        }

        TORVOROFontMgr.mgr().addLabel(tvLabel);
        this.refreshText();
    }

    void Start()
    {
        this.refreshText();
    }

    protected void formatLabel()
    {
        if (this.wasFormatted)
            return;
        
        tvLabel.keepCrispWhenShrunk = UILabel.Crispness.Never;
        this.formatLabelAs(tvLabel);
    }

    public override void refreshText()
    {
        // The existing label text is replaced only when a non-empty key is set.
        if (localizeKey != null && localizeKey.Length > 0)
        {
            tvLabel.text = TORVOROLoc.Get(this.localizeKey);
        }

        // Clearing the flag makes every refresh apply the formatting again.
        this.wasFormatted = false;
        this.formatLabel();
    }

    public abstract void formatLabelAs(UILabel tvLabel);
}
