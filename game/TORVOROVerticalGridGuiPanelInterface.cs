/*
 * Base for panels that host a recycled vertical grid. Subclasses report the item count and fill
 * each button when the grid assigns it a position, while the other members forward to gridPanel.
 */
using UnityEngine;

public abstract class TORVOROVerticalGridGuiPanelInterface : TORVOROGuiPanelInterface
{
    public TORVOROInfinityVerticalGridScript gridPanel;
    public GameObject oneItem;

    protected void createGrid()
    {
        if (gridPanel == null || oneItem == null)
            return;
        gridPanel.createGrid(oneItem, this);
    }

    public void updateGrid()
    {
        gridPanel.reupdate();
    }
    public void refreshGrid()
    {
        gridPanel.refresh();
    }

    public TORVOROButtonBaseScript getObjectAt(int id)
    {
        if (gridPanel == null)
            return null;
        return gridPanel.getObjectAt(id);
    }

    public void resetPosition()
    {
        gridPanel.resetPosition();
    }

    public void scrollToPosition(int pos)
    {
        gridPanel.scrollToPosition(pos);
    }

    public override void onHide()
    {
        // Resizing to the current item count and resetting the scroll before hiding makes the grid
        // reopen at its start.
        updateGrid();
        resetPosition();
        base.onHide();
    }
    //------------------------------------
    //                    CALLBACKS
    //------------------------------------
    public abstract void OnCreateButton(TORVOROButtonBaseScript newButton, int position);

    public abstract int getCountOfGrid();
}
