using UnityEngine;

public class NewPlayerUnlockShowPlayerScript : MonoBehaviour {

    public UISprite diggerUnlockked;


    public void showPlayerWithId(int id)
    {
        diggerUnlockked.spriteName = "digger_" + id;

        float animationTime = 1;

        // The settings after Begin override its target. Rotation runs from 0 to 720 degrees on z
        // and scale from 0 to 1. Both ignore time scale, so they play while paused, and
        // ResetToBeginning makes a repeated call start again from zero.
        TweenRotation tweenRotation = TweenRotation.Begin(gameObject, animationTime, Quaternion.identity);
        tweenRotation.duration = animationTime;
        tweenRotation.ignoreTimeScale = true;
        tweenRotation.style = UITweener.Style.Once;
        tweenRotation.from= new Vector3(0,0,0);
        tweenRotation.to = new Vector3(0, 0, 360*2);
        tweenRotation.enabled = true;
        tweenRotation.ResetToBeginning();
        tweenRotation.PlayForward();

        TweenScale tweenScaler = TweenScale.Begin(gameObject, animationTime, new Vector3(1, 1, 1));
        tweenScaler.duration = animationTime;
        tweenScaler.ignoreTimeScale = true;
        tweenScaler.style = UITweener.Style.Once;
        tweenScaler.from = new Vector3(0, 0, 0);
        tweenScaler.to = new Vector3(1, 1, 1);
        tweenScaler.enabled = true;
        tweenScaler.ResetToBeginning();
        tweenScaler.PlayForward();
    }

}
