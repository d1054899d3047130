/*
 * Fills a UIProgressBar with current over maximum for one progress type. The boss bar reads Game's
 * boss life values; every other type reads the game's per-type arrays by its enum value. The
 * maximum is read again and the ratio recomputed on each customUpdate.
 */
using UnityEngine;

public class ProgressLifeScript : CustomTimeRefreshScript
{
    public ProgressType progressType; public UISprite spriteBar;
    private float onePercent;
    private UIProgressBar barScript;
    void Start()
    {
        // Sets the base class's updateNumberPerSecond field to 15.
        this.updateNumberPerSecond = 15;
        if (progressType == ProgressType.Boss)
        {
            recalculateOnePercent(Game.maxBossLife);
            this.barScript = this.GetComponent<UIProgressBar>();
            if (this.barScript != null)
            {
                this.barScript.value = Game.activeBossLife * this.onePercent;
            }
        }else
        {
            recalculateOnePercent(Game.game().maxProgressBars[(int)progressType]);
            this.barScript = this.GetComponent<UIProgressBar>();
            if (this.barScript != null)
            {
                this.barScript.value = Game.game().activeProgressBars[(int)progressType] * this.onePercent;
            }
        }
    }

    public void recalculateOnePercent(float maxValue)
    {
        // Stored as a reciprocal, so value = current × onePercent: a maximum of 200 and a current
        // value of 50 give 0.25.
        this.onePercent = 1f / maxValue;
    }

    public override void customUpdate()
    {
        if (this.progressType == ProgressType.Boss)
        {
            recalculateOnePercent(Game.maxBossLife);
            this.barScript.value = Game.activeBossLife * this.onePercent;
        }else
        {
            recalculateOnePercent(Game.game().maxProgressBars[(int)progressType]);
            this.barScript.value = Game.game().activeProgressBars[(int)progressType] * this.onePercent;
        }
    }

}
