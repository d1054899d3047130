/*
 * Shows the player's diamond total and, through tvScript, floats the change since the last
 * refresh, such as -20 when 120 drops to 100.
 */
using UnityEngine;

public class CoinsCounterScript : CustomTimeRefreshScript
{
    /// <summary>
    /// -1 marks that no value has been seen yet, so the first refresh only syncs the label without
    /// showing a change.
    /// </summary>
    private long prevDiamonds = -1;

    public UILabel tvCounter;
    public MovingUpLableScript tvScript;

    private void Start()
    {
        tvCounter.text = string.Empty + Game.getDiamonds();
    }

    public override void customUpdate()
    {
        // Without a tvScript, every refresh just copies the total.
        if (tvScript == null || prevDiamonds == -1)
        {
            prevDiamonds = Game.getDiamonds();
            tvCounter.text = string.Empty + Game.getDiamonds();
            return;
        }

        if (prevDiamonds != Game.getDiamonds())
        {
            if (prevDiamonds > Game.getDiamonds())
            {
                tvScript.updateTextWith("-" + (prevDiamonds - Game.getDiamonds()));
            }
            else if (prevDiamonds < Game.getDiamonds())
            {
                tvScript.updateTextWith("+" + (Game.getDiamonds() - prevDiamonds));
            }
            else if (prevDiamonds == Game.getDiamonds())
            {
                tvScript.updateTextWith("-" + prevDiamonds);
            }

            prevDiamonds = Game.getDiamonds();
        }

        tvCounter.text = string.Empty + Game.getDiamonds();
    }
}
