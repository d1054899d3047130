/*
 * Turns an action button into a shop button that buys one more of its item with in-game money
 * instead of spending one. It shows the bonus-adjusted price, flags when money is short, and
 * disables itself at the 99-item cap. A press held longer than 0.8 seconds keeps buying on every
 * refresh until release, the cap, or the money runs out. Single clicks go through
 * GameController.checkMoney, while long-press purchases deduct money directly.
 */
using UnityEngine;

public class ActionButtonBuyScript : ActionButtonScript, IBuyInterface
{
    private bool isPressed = false;
    private readonly int MAX_ITEMS = 99;
    private UIButton btnSet;
    private float _longClickDuration = 0.8f;
    private float _lastPress = -1f;

    public UILabel tvTitle;
    public GameObject ivDiamondsNeed;

    public void initAs(ActionButtonType type)
    {
        updateNumberPerSecond = 30f;
        actionButtonType = type;

        spriteButton.spriteName = Game.factory().getActionTextureName((int)actionButtonType);
        tvTitle.text = Localization.Get("action_button_type_" + (int)type, true);
        ivDiamondsNeed.SetActive(false);
        btnSet = GetComponent<UIButton>();
    }

    public override void customUpdate()
    {
        updateText();
        updateLongClick();
    }

    protected float getCost()
    {
        // Example: a base cost of 100 with a 20 percent activeItemCostBonus gives 100 - 100*20/100
        // = 80. A zero or negative bonus leaves the base cost unchanged.
        float ret = Config.ACTION_COST[(int)actionButtonType];

        if (Game.game().activeItemCostBonus > 0f)
        {
            ret = ret - ((ret * Game.game().activeItemCostBonus) / 100f);
        }

        return ret;
    }

    protected override void updateText()
    {
        if (numberOfItems == null)
        {
            return;
        }

        float price = getCost();

        if (price > Game.game().activeMoney)
        {
            // ivDiamondsNeed marks that current money cannot cover one purchase. The activeSelf
            // checks avoid setting the same state again on every refresh.
            if (!ivDiamondsNeed.activeSelf)
            {
                ivDiamondsNeed.SetActive(true);
            }
        }
        else
        {
            if (ivDiamondsNeed.activeSelf)
            {
                ivDiamondsNeed.SetActive(false);
            }
        }

        // This label shows the price truncated to an integer, not the item count that the base
        // class shows.
        numberOfItems.text = string.Empty + (int)getCost();

        if (btnSet == null)
        {
            return;
        }

        if (Game.game().activeAction[(int)actionButtonType] >= MAX_ITEMS)
        {
            btnSet.SetState(UIButtonColor.State.Disabled, true);
            btnSet.enabled = false;
        }
        else
        {
            btnSet.enabled = true;
            btnSet.SetState(UIButtonColor.State.Normal, true);
        }
    }

    void IBuyInterface.onBuyElement()
    {
        Game.game().activeAction[(int)actionButtonType]++;
        // Purchase statistic ids are laid out consecutively from mission_action_0, one for each
        // action type.
        Game.game().increment((int)actionButtonType + (int)StatisticsType.mission_action_0, true);
        updateText();
        Game.soundPlayer().playBtnSell();
    }

    public override void onRunAction()
    {
        if (Game.game().activeAction[(int)actionButtonType] >= MAX_ITEMS)
        {
            return;
        }

        // The price is truncated to an int for the money check, and nothing is bought when the
        // check returns false.
        if (!GameController.checkMoney((int)getCost(), this, false))
        {
            return;
        }

        ((IBuyInterface)this).onBuyElement();
    }

    private void onLongClick()
    {
        if (Game.game().activeAction[(int)actionButtonType] >= MAX_ITEMS)
        {
            return;
        }

        if (Game.game().activeMoney < getCost())
        {
            return;
        }

        // Unlike a single click, this path deducts money here and plays no sound. The cost is
        // truncated, so 80.9 deducts 80.
        Game.game().activeMoney -= (long)getCost();
        Game.game().activeAction[(int)actionButtonType]++;
        Game.game().increment((int)actionButtonType + (int)StatisticsType.mission_action_0, true);
        updateText();
    }

    private void OnPress(bool pressed)
    {
        if (pressed)
        {
            isPressed = true;
            // Unscaled real time is used, so the hold duration still advances when the game's time
            // scale changes.
            _lastPress = Time.realtimeSinceStartup;
        }
        else
        {
            isPressed = false;
        }
    }

    private void updateLongClick()
    {
        if (!isPressed)
        {
            return;
        }

        float duration = Time.realtimeSinceStartup - _lastPress;
        // Past the threshold this fires on every refresh while the button is still held, so each
        // refresh buys another item.
        if (duration > _longClickDuration)
        {
            onLongClick();
        }
    }
}
