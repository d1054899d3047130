/*
 * Time-driven falling cycle: when the cell below is free, the component starts shaking. After a
 * random delay it switches to falling, and after a short timer it calls finishAction to move the
 * mineral. State is held in isActivated and isFalling plus two pending TORVOROSyncThread
 * callbacks, and every restart cancels both callbacks first so at most one of each is pending.
 * Subclasses supply the visuals through createFirst, createShaking and createFalling, and the
 * world change through finishAction.
 */
using UnityEngine;
using System.Collections;

public abstract class BaseTimerComponent : BaseFieldComponent {

    public volatile bool isActivated = false;
    public volatile bool isFalling = false;

    protected TORVOROSyncThread fallingThread = null;
    protected TORVOROSyncThread shakeThread = null;

    protected bool wasFinished = false;

    protected abstract void createFirst();
    protected abstract void createShaking();
    protected abstract int createFalling();

    protected abstract void finishAction(int value);

    /// <summary>
    /// Resets to idle: visuals go back to the first state, both flags are cleared and any pending
    /// shake or fall callback is cancelled.
    /// </summary>
    protected override void onCreateAs(MineralType minType, ArrayList prevData) {
        resetAnimator();

        this.activeMinType = minType;
        createFirst();
        isActivated = false;
        isFalling = false;

        if (shakeThread != null) {
            shakeThread.destroy();
            shakeThread = null;
        }
        if (fallingThread != null) {
            fallingThread.destroy();
            fallingThread = null;
        }
    }

    protected override void onCheckActions(MineralType minType, int fieldX, int fieldY) {
        //if active already - do nothing
        if (isFalling) {
            return;
        }

        //check if its empty down
        bool isSomethingDown = GameWorldHelper.isEmptyForStones(fieldX, fieldY + 1);
        if (!isSomethingDown) {

            if (isActivated || isFalling) {
                onCreateAs(activeMinType, null);
            }

            return;
        }

        if (isActivated) {
            return;
        }

        //check if its empty 2 line below
        bool inFarAway2Cells = GameWorldHelper.isEmptyForStones(fieldX, fieldY + 2);
        if (inFarAway2Cells) {

            // An unknown type is filled from the grid before shaking so that finishAction later
            // moves the right mineral.
            if (activeMinType == MineralType.MineralUnknown) {
                activeMinType = GameWorldHelper.getWorld(fieldX, fieldY);
            }

            startShakingStone(800, 1000);

            return;
        }

        if (activeMinType == MineralType.MineralUnknown) {
            activeMinType = GameWorldHelper.getWorld(fieldX, fieldY);
        }

        startShakingStone(2000, 3500);
    }

    protected void startShakingStone(int minTimeS, int maxTimeS) {
        if (shakeThread != null) {
            shakeThread.destroy();
            shakeThread = null;
        }
        if (fallingThread != null) {
            fallingThread.destroy();
            fallingThread = null;
        }

        isActivated = true;
        isFalling = false;

        createShaking();

        startFallingPost(minTimeS, maxTimeS);
    }

    /// <summary>
    /// Random.Range with int arguments excludes the maximum. When the callback fires and
    /// isActivated has been cleared in the meantime, the stone returns to idle; otherwise it enters
    /// falling.
    /// </summary>
    protected void startFallingPost(int timeToFallMin, int timeToFallMax) {
        shakeThread = TORVOROSyncThread.onPostStart(UnityEngine.Random.Range(timeToFallMin, timeToFallMax), () => {

            // Unity's overloaded == makes this true once the component is destroyed, and the
            // callback can outlive it.
            if (this == null) {
                return;
            }

            if (!isActivated) {
                onCreateAs(activeMinType, null);
                return;
            }

            isFalling = true;
            isActivated = true;

            startFallTimer(createFalling());
        });
    }

    /// <summary>
    /// The value returned by createFalling is passed unchanged to finishAction after a delay of
    /// 250.
    /// </summary>
    protected void startFallTimer(int value) {
        if (fallingThread != null) {
            fallingThread.destroy();
            fallingThread = null;
        }

        fallingThread = TORVOROSyncThread.onPostStart(250, () => {

            if (this == null) {
                return;
            }

            wasFinished = true;
            finishAction(value);
        });
    }

    private void startFastFallTimer() {
        if (fallingThread != null) {
            fallingThread.destroy();
            fallingThread = null;
        }

        fallingThread = TORVOROSyncThread.onPostStart(1000, () => {

            if (this == null) {
                return;
            }

            wasFinished = true;
            finishAction(100);
        });
    }

    /// <summary>
    /// Cancels pending callbacks so they do not fire after Die.
    /// </summary>
    protected override void onDie() {
        StopAllCoroutines();

        if (shakeThread != null) {
            shakeThread.destroy();
            shakeThread = null;
        }

        if (fallingThread != null) {
            fallingThread.destroy();
            fallingThread = null;
        }
    }
}
