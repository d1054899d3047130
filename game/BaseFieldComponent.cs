/*
 * Base behaviour for the per-cell components that sit beside a FieldActionsScript. createAs wires
 * up the parent script, its Field and its Animator, stops the animator, then hands off to the
 * subclass's onCreateAs. checkActions is the repeated entry point: it rebuilds those references if
 * they were never set, compares the expected mineral with the world grid, and calls onCheckActions
 * only when they agree. Die runs the onDie hook before removing the component.
 */
using UnityEngine;
using System.Collections;

public abstract class BaseFieldComponent : MonoBehaviour {

    protected FieldActionsScript mainParent;
    protected Field parentField;

    protected Animator mAnim;
    protected MineralType activeMinType = MineralType.MineralUnknown;

    protected int getFieldX() {
        return parentField.getFieldX();
    }

    protected int getFieldY() {
        return parentField.getFieldY();
    }

    /// <summary>
    /// References are assigned before onCreateAs runs because subclasses read mainParent,
    /// parentField and mAnim there.
    /// </summary>
    public void createAs(FieldActionsScript parent, MineralType minType, ArrayList prevData) {
        this.activeMinType = minType;

        this.mainParent = parent;
        this.parentField = parent.getParent();
        this.mAnim = parent.getAnimator();

        this.resetAnimator();
        this.onCreateAs(minType, prevData);
    }

    public void resetAnimator() {
        if (this.mAnim != null) {
            this.mAnim.StopPlayback();
            this.mAnim.enabled = false;
        }
    }

    /// <summary>
    /// Recovers state when checkActions reaches a component that never got createAs, reading the
    /// mineral type back from the world at this cell.
    /// </summary>
    protected void recheckInit() {
        this.mainParent = this.gameObject.GetComponent<FieldActionsScript>();
        this.parentField = this.mainParent.getParent();
        this.mAnim = this.mainParent.getAnimator();
        this.activeMinType = GameWorldHelper.getWorld(getFieldX(), getFieldY());
    }

    public void checkActions(MineralType minType, int fieldX, int fieldY) {
        if (parentField == null) {
            recheckInit();
        }

        if (!checkForActualType(fieldX, fieldY, activeMinType)) {
            return;
        }

        this.onCheckActions(minType, fieldX, fieldY);
    }

    /// <summary>
    /// Returns true when needToBe is MineralUnknown or matches the grid. On a mismatch it writes
    /// needToBe back into the world and returns false, so the caller skips this round.
    /// </summary>
    protected bool checkForActualType(int fieldX, int fieldY, MineralType needToBe) {
        MineralType actualMinType = GameWorldHelper.getWorld(fieldX, fieldY);

        if (needToBe != MineralType.MineralUnknown && actualMinType != needToBe) {
            GameWorldHelper.updateWorld(needToBe, fieldX, fieldY);
            return false;
        }

        return true;
    }

    public virtual ArrayList getPrevComponentData() {
        return null;
    }

    protected virtual void onCheckActions(MineralType minType, int fieldX, int fieldY) {

    }

    public void Die() {
        this.onDie();
        // Destroy(this) removes only this component, not its GameObject.
        Destroy(this);
    }

    protected virtual void onDie() {

    }

    public virtual void callSpecialAction() {

    }

    protected abstract void onCreateAs(MineralType minType, ArrayList prevData);
}
