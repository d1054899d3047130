/*
 * Lets a panel drive a TORVOROInfinityHorizontalGridScript: it passes the template and itself into
 * createGrid, then forwards the refresh, scroll and lookup calls to it. Subclasses supply the item
 * setup and the item count.
 */
using UnityEngine;

public abstract class TORVOROHorizontalGridGuiPanelInterface : TORVOROGuiPanelInterface
{
	public TORVOROInfinityHorizontalGridScript gridPanel;
	public GameObject oneItem;

    protected TORVOROHorizontalGridGuiPanelInterface()
	{}
	
	protected void createGrid()
	{
		if(gridPanel == null || oneItem == null)
		{
			return;
		}

		gridPanel.createGrid(oneItem, this);
	}

	public void updateGrid()
	{
		gridPanel.reupdate();
	}

	public TORVOROButtonBaseScript getObjectAt(int id)
	{
		if(gridPanel == null)
		{
			return null;
		}
		
		return gridPanel.getObjectAt(id);
	}
	
	public void refreshGrid()
	{
		gridPanel.refresh();
	}
	
	public void resetPosition()
	{
		gridPanel.resetPosition();
	}
	
	public void scrollToPosition(int pos)
	{
		gridPanel.scrollToPosition(pos);
	}
	
	/// <summary>
	/// Before hiding, the grid is reupdated and its position is reset. updateGrid and resetPosition
	/// assume gridPanel is assigned, unlike createGrid and getObjectAt, which check it for null.
	/// </summary>
	public override void onHide()
	{
		updateGrid();
		resetPosition();
		base.onHide();
	}

	public abstract void OnCreateButton(TORVOROButtonBaseScript newButton, int position);
	
	public abstract int getCountOfGrid();
}
