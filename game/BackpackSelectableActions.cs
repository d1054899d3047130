/*
 * Drives a grid panel with one cell per entry of the active action counts, plus three fixed
 * selectable slot buttons. Both slots and cells are handed this panel on creation, and any button
 * notification leads to onShowUpdate, which refreshes the three slots before updating the grid.
 */
using UnityEngine;

public class BackpackSelectableActions : TORVOROGridGuiPanelInterface
{
	public ActionSelectedBtnScript[] btnSelectable;
	
	public override void onAwake(TORVOROData data)
	{
		// Grid size follows activeAction.Length, so activeAction must already be set when the
		// panel wakes.
		this.createGridWith(Game.game().activeAction.Length, true);
		
		// Slots are addressed as 0 to 2, so btnSelectable needs at least three entries.
		btnSelectable[0].initAs(0, this);
		btnSelectable[1].initAs(1, this);
		btnSelectable[2].initAs(2, this);
		
	}
	
	protected override void OnCreateButton (GameObject newButton, int position)
	{
		ActionBackpackSelectableScript actionBtn = newButton.GetComponent<ActionBackpackSelectableScript>();
		actionBtn.initAs(position, this);
	}
	
	protected override void OnUpdateButton (GameObject updateButton, int position)
	{
		ActionBackpackSelectableScript actionBtn = updateButton.GetComponent<ActionBackpackSelectableScript>();
		actionBtn.updateButtonActions();
	}
	
	public override void onNotifyFromButton (int btnID, int actionID)
	{
		onShowUpdate();
	}
	
	public override void onShowUpdate()
	{
		btnSelectable[0].refresh();
		btnSelectable[1].refresh();
		btnSelectable[2].refresh();
		
		this.updateGrid();
	}
	
	public void onClickedInfo()
	{
		Game.showInfoDialog("info_actions_hint", "info_actions", "ico_upgrade");
	}
	
	public void tutorialClick()
	{
		// The tutorial only ever uses the first grid cell; with no cell there, nothing happens.
		GameObject clickObject = getObjectAt(0);
		if(clickObject == null)
		{
			return;
		}
		
		ActionBackpackSelectableScript selector = clickObject.GetComponent<ActionBackpackSelectableScript>();
		selector.selectButtonForTutorial();
	}
}
