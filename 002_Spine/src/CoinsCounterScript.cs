using UnityEngine;

/// <summary>
/// Shows the diamond count and, through tvScript, a floating +N or -N for each change.
/// </summary>
public class CoinsCounterScript : CustomTimeRefreshScript
{
    private long prevMoney = -1;

    public UILabel tvCounter;
    public MovingUpLableScript tvScript;

    private void Start()
    {
        tvCounter.text = string.Empty + Game.getDiamonds();
    }

    public override void customUpdate()
    {
        // The first refresh only records a baseline, so no floating gain shows for the starting
        // balance.
        if (tvScript == null || prevMoney == -1)
        {
            prevMoney = Game.getDiamonds();
            tvCounter.text = string.Empty + Game.getDiamonds();
            return;
        }

        if (prevMoney != Game.getDiamonds())
        {
            if (prevMoney > Game.getDiamonds())
            {
                tvScript.updateTextWith("-" + (prevMoney - Game.getDiamonds()));
            }
            else if (prevMoney < Game.getDiamonds())
            {
                tvScript.updateTextWith("+" + (Game.getDiamonds() - prevMoney));
            }
            else if (prevMoney == Game.getDiamonds())
            {
                tvScript.updateTextWith("-" + prevMoney);
            }

            prevMoney = Game.getDiamonds();
        }

        tvCounter.text = string.Empty + Game.getDiamonds();
    }
}
