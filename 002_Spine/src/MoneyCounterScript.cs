using UnityEngine;

public class MoneyCounterScript : CustomTimeRefreshScript
{
    public UILabel tvCounter;
    public MovingUpLableScript tvScript;
    public bool showFullValue;
    /// <summary>
    /// A value of -1 means nothing has been shown yet, so the first update only records the value
    /// and shows no change popup.
    /// </summary>
    long prevMoney = -1;

    void Start()
    {
        if (showFullValue)
        {
            tvCounter.text = "" + (ulong)DigGame.game().activeMoney;
        }
        else
        {
            tvCounter.text = DigGame.showMoney((ulong)DigGame.game().activeMoney);
        }
    }
    public override void customUpdate()
    {
        // A value below -100 is treated as an overflow and clamped to long.MaxValue.
        if (DigGame.game().activeMoney < -100)
        {
            DigGame.game().activeMoney = long.MaxValue;
        }
        // Without a popup label, the counter simply shows the current value on every update.
        if (tvScript == null || this.prevMoney == -1)
        {
            if (showFullValue)
            {
                tvCounter.text = "" + (ulong)DigGame.game().activeMoney;
            }
            else
            {
                tvCounter.text = DigGame.showMoney((ulong)DigGame.game().activeMoney);
            }
            prevMoney = DigGame.game().activeMoney;
            return;
        }
        if (prevMoney != DigGame.game().activeMoney)
        {
            // A loss shows "-difference" and a gain shows "+difference". The equal branch below
            // can never run, because of the check above it.
            if (prevMoney > DigGame.game().activeMoney)
            {
                tvScript.updateTextWith("-" + (prevMoney - DigGame.game().activeMoney));
            }
            else if (prevMoney < DigGame.game().activeMoney)
            {
                tvScript.updateTextWith("+" + (DigGame.game().activeMoney - prevMoney));
            }
            else if (prevMoney == DigGame.game().activeMoney)
            {
                tvScript.updateTextWith("-" + prevMoney);
            }
            prevMoney = DigGame.game().activeMoney;
        }
        if (showFullValue)
        {
            tvCounter.text = "" + (ulong)DigGame.game().activeMoney;
        }
        else
        {
            tvCounter.text = DigGame.showMoney((ulong)DigGame.game().activeMoney);
        }
    }
}
