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

        updateTexts(tvHeight, DigGame.cf().undergroundDistance, DigGame.game().totalHeight, Localization.Get("score_height"));
        updateTexts(tvMoney, DigGame.cf().maxMoney, DigGame.game().totalMoney, Localization.Get("score_money"));
        updateTexts(tvScore, DigGame.cf().highscore, DigGame.game().activeScore, Localization.Get("score_score"));
    }

    /// <summary>
    /// Each texts array needs at least 3 labels: a title, the current value, and the best value.
    /// </summary>
    void updateTexts(UILabel[] texts, long maxValue, long nowValue, string text)
    {
        texts[0].text = text;
        // Negative values are cast to ulong, which makes them show as very large numbers.
        texts[1].text = "" + DigGame.showMoney((ulong)nowValue);
        texts[2].text = "" + DigGame.showMoney((ulong)maxValue);
    }
}
