/*
 * Keeps tvCounter showing the current money, either as plain digits or through showMoney,
 * depending on showFullValue. Each customUpdate compares the amount with the last one seen and
 * sends the signed difference to the floating label tvScript.
 */
using UnityEngine;

public class MoneyCounterScript : CustomTimeRefreshScript
{
    public UILabel tvCounter;
    public MovingUpLableScript tvScript;
    public bool showFullValue;
    /// <summary>
    /// -1 marks that nothing has been seen yet: the first update only records the amount, so no
    /// popup appears for the starting balance.
    /// </summary>
    long prevMoney = -1;

    void Start()
    {
        if (showFullValue)
        {
            tvCounter.text = "" + (ulong)Game.game().activeMoney;
        }
        else
        {
            tvCounter.text = Game.showMoney((ulong)Game.game().activeMoney);
        }
    }
    public override void customUpdate()
    {
        if (Game.game().activeMoney < -100)
        {
            // A balance below -100 is overwritten with long.MaxValue in the game state itself, not
            // only on screen.
            Game.game().activeMoney = long.MaxValue;
        }
        if (tvScript == null || this.prevMoney == -1)
        {
            if (showFullValue)
            {
                tvCounter.text = "" + (ulong)Game.game().activeMoney;
            }
            else
            {
                tvCounter.text = Game.showMoney((ulong)Game.game().activeMoney);
            }
            prevMoney = Game.game().activeMoney;
            return;
        }
        if (prevMoney != Game.game().activeMoney)
        {
            if (prevMoney > Game.game().activeMoney)
            {
                // Example: when the amount goes from 500 down to 350, the popup reads "-150".
                tvScript.updateTextWith("-" + (prevMoney - Game.game().activeMoney));
            }
            else if (prevMoney < Game.game().activeMoney)
            {
                tvScript.updateTextWith("+" + (Game.game().activeMoney - prevMoney));
            }
            else if (prevMoney == Game.game().activeMoney)
            {
                tvScript.updateTextWith("-" + prevMoney);
            }
            prevMoney = Game.game().activeMoney;
        }
        if (showFullValue)
        {
            tvCounter.text = "" + (ulong)Game.game().activeMoney;
        }
        else
        {
            tvCounter.text = Game.showMoney((ulong)Game.game().activeMoney);
        }
    }
}
