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
        tvCounter.text = string.Empty + DigGame.getDiamonds();
    }

    public override void customUpdate()
    {
        // The first refresh only records a baseline, so no floating gain shows for the starting
        // balance.
        if (tvScript == null || prevMoney == -1)
        {
            prevMoney = DigGame.getDiamonds();
            tvCounter.text = string.Empty + DigGame.getDiamonds();
            return;
        }

        if (prevMoney != DigGame.getDiamonds())
        {
            if (prevMoney > DigGame.getDiamonds())
            {
                tvScript.updateTextWith("-" + (prevMoney - DigGame.getDiamonds()));
            }
            else if (prevMoney < DigGame.getDiamonds())
            {
                tvScript.updateTextWith("+" + (DigGame.getDiamonds() - prevMoney));
            }
            else if (prevMoney == DigGame.getDiamonds())
            {
                tvScript.updateTextWith("-" + prevMoney);
            }

            prevMoney = DigGame.getDiamonds();
        }

        tvCounter.text = string.Empty + DigGame.getDiamonds();
    }
}
