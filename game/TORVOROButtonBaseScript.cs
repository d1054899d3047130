/*
 * Base behaviour for pooled list buttons. Each one holds a button id, a position id and an
 * optional parent that is notified on actions. Subclass setup in onAwake runs once, from either
 * Unity's Awake or initAs, whichever comes first; wasAlreadyCreated guards it. initAs sets both
 * ids to the given position and stores the parent before it calls the subclass's initButton. Grids
 * reuse a button by changing its ids, and they call disableBtn when it falls out of range.
 */
using UnityEngine;

public abstract class TORVOROButtonBaseScript : MonoBehaviour
{
    protected IButtonToParentNotifier parentUI;
    /// <summary>
    /// -99 marks a button with no assigned id or position, and disableBtn restores it.
    /// </summary>
    protected int btnID = -99;
    protected int positionID = -99;
    protected bool wasAlreadyCreated = false;

    private void Awake()
    {
        if (!wasAlreadyCreated)
        {
            wasAlreadyCreated = true;
            onAwake();
        }
    }


    public virtual void onAwake()
    {
    }
    public virtual void refreshAs(int newBtnPosId)
    {
    }

    public virtual void refresh()
    {
    }

    public void disableBtn()
    {
        btnID = -99;
        positionID = -99;
    }

    public void setBtnPosition(int newPos)
    {
        positionID = newPos;
    }

    public void setBtnId(int newId)
    {
        btnID = newId;
    }

    public int getBtnId()
    {
        return btnID;
    }

    public int getBtnPosition()
    {
        return positionID;
    }

    public bool wasCreated()
    {
        return wasAlreadyCreated;
    }

    public void initAs(int position, IButtonToParentNotifier notifyParent = null)
    {
        btnID = position;
        positionID = position;
        parentUI = notifyParent;
        if (!wasAlreadyCreated)
        {
            wasAlreadyCreated = true;
            onAwake();
        }
        initButton();
    }

    public virtual void onClickedButton()
    {
    }

    protected abstract void initButton();


    public void notifyParentWithId(int actionID = -1)
    {
        if (parentUI == null)
        {
            TORVOROBaseAbstract.e("There is no parent - button connection. ParentUI is null");
            return;
        }
        parentUI.onNotifyFromButton(btnID, actionID);
        if (this != null && gameObject != null && parentUI != null)
            parentUI.onNotifyFromButton(this.btnID, actionID, this.gameObject);
    }

    public virtual void onShowTooltip()
    {
    }
}
