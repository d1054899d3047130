/*
 * Renders one backpack slot for the mineral given by btnID, showing its icon, count, name and unit
 * price, and lets the player throw away or sell one unit. Undiscovered minerals show an unknown
 * sprite and placeholder text until config reports them found; the next updateText then swaps in
 * the real icon and name. Removal and sale both change the shared activeMinerals count, refresh
 * the slot and notify the parent with -1.
 */
using UnityEngine;

public class BackpackButtonScript : TORVOROButtonBaseScript
{
    /// <summary>
    /// True once the real mineral sprite and name are in use, which guards the one-time swap away
    /// from the unknown look.
    /// </summary>
    private bool wasChanged;
    private UIButton btnBackpack;
    public UI2DSprite mineralSprite;
    public UILabel tvCounter;
    public UILabel tvName;
    public UILabel tvPriceOne;

    private UISprite panelSprite;
    public MineralType mineralType;

    public override void onAwake()
    {
        btnBackpack = GetComponent<UIButton>();
        panelSprite = GetComponent<UISprite>();
        updateText();
    }

    protected override void initButton()
    {
        wasChanged = true;
        // The button id doubles as the mineral index into activeMinerals.
        mineralType = (MineralType)btnID;
        mineralSprite.sprite2D = Game.factory().getMineral(mineralType);

        if (!(Game.config().checkIfMineralWasFound(mineralType)))
        {
            wasChanged = false;
            mineralSprite.sprite2D = Game.factory().getUnknown();
        }

        if (tvName != null)
        {
            // This is placeholder text; updateText replaces the name when the mineral has already
            // been found.
            tvName.text = Localization.Get("dialog_unknown", true);

            if (tvPriceOne != null)
            {
                tvPriceOne.text = Localization.Get("dialog_unknown", true);
            }
        }

        updateText();
    }

    public override void refresh()
    {
        // Inactive slots skip the rebuild.
        if (!isActiveAndEnabled)
        {
            return;
        }

        initButton();
    }

    public void removeElement()
    {
        // An empty or negative count is clamped to 0 and nothing is removed, but the parent is
        // still notified.
        if (Game.game().activeMinerals[(int)mineralType] <= 0)
        {
            Game.game().activeMinerals[(int)mineralType] = 0;
            notifyParentWithId(-1);
            return;
        }

        Game.soundPlayer().playThrowItem();
        Game.game().activeMinerals[(int)mineralType]--;

        updateText();
        notifyParentWithId(-1);
    }

    public void sellElement()
    {
        if (Game.game().activeMinerals[(int)mineralType] <= 0)
        {
            Game.game().activeMinerals[(int)mineralType] = 0;
            notifyParentWithId(-1);
            return;
        }

        Game.soundPlayer().playBtnSell();
        Game.game().activeMinerals[(int)mineralType]--;

        float price = getPrice();
        // The bonus-adjusted price is credited to both current and total money, truncated to whole
        // units.
        Game.game().activeMoney += (long)price;
        Game.game().totalMoney += (long)price;

        updateText();
        notifyParentWithId(-1);
    }

    protected float getPrice()
    {
        float ret = Config.getMineralValue((int)mineralType);

        if (Game.game().activeSellMoneyBonus > 0f)
        {
            // Example: a value of 50 with a 10 percent activeSellMoneyBonus sells for 50 +
            // 50*10/100 = 55.
            ret = ret + ((ret * Game.game().activeSellMoneyBonus) / 100f);
        }

        return ret;
    }

    private void updateText()
    {
        if (tvCounter == null)
        {
            return;
        }

        // An out-of-range mineral index leaves the slot untouched.
        if ((int)mineralType < 0 || Game.game().activeMinerals.Length <= (int)mineralType)
        {
            return;
        }

        // An empty slot is greyed out and its button disabled, and a count below zero is clamped
        // to 0 here.
        if (Game.game().activeMinerals[(int)mineralType] <= 0)
        {
            panelSprite.color = Color.gray;
            Game.game().activeMinerals[(int)mineralType] = 0;

            if (btnBackpack != null)
            {
                btnBackpack.SetState(UIButtonColor.State.Disabled, true);
                btnBackpack.enabled = false;
            }
        }
        else if (btnBackpack != null && !btnBackpack.enabled)
        {
            btnBackpack.SetState(UIButtonColor.State.Normal, true);
            btnBackpack.enabled = true;
        }

        if (Game.game().activeMinerals[(int)mineralType] > 0)
        {
            panelSprite.color = Color.white;
        }

        tvCounter.text = string.Empty + Game.game().activeMinerals[(int)mineralType];

        if (tvName != null)
        {
            if (wasChanged)
            {
                tvName.text = Config.getMineralName((int)mineralType, Game.game().worldTypeID);
            }
        }

        if (!wasChanged)
        {
            if (Game.config().checkIfMineralWasFound(mineralType))
            {
                wasChanged = true;
                mineralSprite.sprite2D = Game.factory().getMineral(mineralType);
            }
        }

        if (tvPriceOne == null)
        {
            return;
        }

        if (Game.config().checkIfMineralWasFound(mineralType))
        {
            // Shows the base value from Config, without the sell bonus that getPrice applies.
            tvPriceOne.text = string.Empty + Config.getMineralValue((int)mineralType);
        }
        else
        {
            tvPriceOne.text = Localization.Get("dialog_unknown", true);
        }
    }
}
