/*
 * Turns four on-screen arrow controllers into axis values and direction checks for movement,
 * reached through a static instance set in Awake. The static reset and setVisibility calls do
 * nothing until an instance has woken. Hiding through setVisibility also clears Unity's input axes
 * and releases every arrow, while onlyHide only deactivates them. Each axis pairs opposite arrows,
 * so pressing both cancels to zero.
 */
using UnityEngine;

public enum DiggerInputMode { DISABLED, DISABLED_TOUCH, HIDDEN, CONTROLLER, TOUCH }

public class DiggerInputManager : MonoBehaviour {

    /// <summary>
    /// Holds the most recently woken instance; it stays null until then, which is why the static
    /// wrappers return early.
    /// </summary>
    private static DiggerInputManager _input;

    public ArrowMoveController leftArrow;
    public ArrowMoveController rightArrow;
    public ArrowMoveController topArrow;
    public ArrowMoveController bottomArrow;

    // Use this for initialization
    void Awake () {
        _input = this;
        _reset();
    }

    public static DiggerInputManager input() {
        return _input;
    }
    
    public static void reset() {
        if (_input==null) { return; }
        _input._reset();
    }

    public static void setVisibility(bool areVisible) {
        if (_input==null) { return; }
        _input._setVisibility(areVisible);
    }

    public void onlyHide() {
        setActiveArrows(false);
    }

    private void _setVisibility(bool areVisible) {
        setActiveArrows(areVisible);
        if (!areVisible) {
            _reset();
        }
    }

    /// <summary>
    /// Visibility is judged from the left arrow alone, and an unassigned left arrow counts as
    /// inactive.
    /// </summary>
    public bool areActive() {
        if (leftArrow==null) { return false; }
        return leftArrow.gameObject.activeSelf;
    }

    protected void _reset() {
        Input.ResetInputAxes();
        resetArrows();
    }

    /// <summary>
    /// Right adds and left subtracts: with only left pressed at a value of 0.7, the result is -0.7.
    /// </summary>
    public float getXAxis() {
        return getValue(rightArrow, leftArrow);
    }

    public float getYAxis() {
        return getValue(topArrow, bottomArrow);
    }

    /// <summary>
    /// Unlike setActiveArrows, this does no null check, so the arrow it reads must be assigned.
    /// </summary>
    public bool isUserMovingDown() {
        if (bottomArrow.isPressed) {
            return true;
        }
        return false;
    }

    public bool isUserMovingLeft() {
        if (leftArrow.isPressed) {
            return true;
        }
        return false;
    }

    public bool isUserMovingRight() {
        if (rightArrow.isPressed) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Both pressed returns 0 instead of summing, so opposing presses cancel; neither pressed also
    /// returns 0.
    /// </summary>
    private float getValue(ArrowMoveController addMove, ArrowMoveController subMove) {
        if (addMove.isPressed && subMove.isPressed) {
            return 0;
        } else if (addMove.isPressed) {
            return addMove.getPressedValue();
        } else if (subMove.isPressed) {
            return -subMove.getPressedValue();
        }

        return 0;
    }

    /// <summary>
    /// Unassigned arrows are skipped, so a setup with fewer than four arrows still works.
    /// </summary>
    private void setActiveArrows(bool areActives) {
        if (leftArrow !=null ) {
            leftArrow.gameObject.SetActive(areActives);
        }

        if (rightArrow != null) {
            rightArrow.gameObject.SetActive(areActives);
        }

        if (topArrow != null) {
            topArrow.gameObject.SetActive(areActives);
        }

        if (bottomArrow != null) {
            bottomArrow.gameObject.SetActive(areActives);
        }
    }

    /// <summary>
    /// Calls each assigned arrow's release handler so no press stays latched after a reset or hide.
    /// </summary>
    private void resetArrows() {
        if (leftArrow != null) {
            leftArrow.onReleaseMove();
        }

        if (rightArrow != null) {
            rightArrow.onReleaseMove();
        }

        if (topArrow != null) {
            topArrow.onReleaseMove();
        }

        if (bottomArrow != null) {
            bottomArrow.onReleaseMove();
        }
    }
    
}
