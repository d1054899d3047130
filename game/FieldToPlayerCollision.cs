/*
 * On a 2D collision with a downward relative speed of at least 8, hits the player once. Player
 * control stays blocked for a cooldown, during which further hits are ignored.
 */
using UnityEngine;

public class FieldToPlayerCollision : MonoBehaviour
{
    bool isWaiting;

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (isWaiting)
            return;
        float speedY = coll.relativeVelocity.y;
        if (speedY > -8)
            return;
        checkHitCollition((int)Mathf.Abs(speedY));
    }


    /// <summary>
    /// The multiplier steps up with impact: below 7 gives 0.1, below 11 gives 0.3, below 15 gives
    /// 0.6, and otherwise 1.5. For example, with valueHit 12 the damage is 12 * -playerSpeedY *
    /// 0.6.
    /// </summary>
    void checkHitCollition(int valueHit)
    {
        if (valueHit <= 0 || isWaiting)
            return;
        if (Game.blockControllAfterHit)
            return;
        float multipler = 1.5f;
        if (valueHit < 7)
            multipler = 0.1f;
        else
            if(valueHit<11)
            multipler = 0.3f;
        else
                if (valueHit < 15)
                multipler = 0.6f;
        // Both flags are set before the hit and cleared together after a delay of 400. The shared
        // Game flag also blocks hits from other tiles.
        isWaiting = true;
        Game.blockControllAfterHit = true;
        InGameController.getPlayer().hitToGround(valueHit * -Player.playerSpeedY * multipler);
        TORVOROSyncThread.onPostStart(400, delegate
        {
            isWaiting = false;
            Game.blockControllAfterHit = false;
        });
    }

}
