/*
 * Fills three label triples for height, money and score. Entry 0 gets the localized title, entry 1
 * the value of this run and entry 2 the stored best, so each array needs at least three labels.
 */
using UnityEngine;

public class ScoreTableScript : MonoBehaviour
{
    public UILabel[] tvHeight;
    public UILabel[] tvMoney;
    public UILabel[] tvScore;
    public UILabel tvYourScore;
    public UILabel tvHighScore;

    public void updateText()
    {
        tvYourScore.text = Localization.Get("your_score");
        tvHighScore.text = Localization.Get("highscore");

        updateTexts(tvHeight, Game.config().undergroundDistance, Game.game().totalHeight, Localization.Get("score_height"));
        updateTexts(tvMoney, Game.config().maxMoney, Game.game().totalMoney, Localization.Get("score_money"));
        updateTexts(tvScore, Game.config().highscore, Game.game().activeScore, Localization.Get("score_score"));
    }

    void updateTexts(UILabel[] texts, long maxValue, long nowValue, string title)
    {
        texts[0].text = title;
        // Height and score also go through showMoney, after a cast to ulong.
        texts[1].text = "" + Game.showMoney((ulong)nowValue);
        texts[2].text = "" + Game.showMoney((ulong)maxValue);
    }
}
