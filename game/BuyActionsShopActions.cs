/*
 * Shop panel listing one buy button per action type and a bottom row of per-action number items.
 * On awake it resizes the saved action counts to match Config.ACTION_COST, keeping existing counts
 * by index and zero-filling new slots, then builds both grids from that length.
 */
using UnityEngine;

public class BuyActionsShopActions : TORVOROGridGuiPanelInterface
{
	public UIGrid actionsBottomGrid;
	public GameObject oneBottomItem;
	
	public override void onShowUpdate ()
	{
		this.updateGrid();
	}
	
	public override void onAwake(TORVOROData data)
	{		
		try{
		// Example: three saved counts with five costs gives {a,b,c,0,0}; five saved counts with
		// three costs keeps only the first three.
		if(Game.game().activeAction == null || Game.game().activeAction.Length != Config.ACTION_COST.Length)
		{
			short[] newCnt = new short[Config.ACTION_COST.Length];
			
			for(int i = 0; i < newCnt.Length; i++)
			{
				if(Game.game().activeAction != null && Game.game().activeAction.Length > i)
				{
					newCnt[i] = Game.game().activeAction[i];
				}
				else
				{
					newCnt[i] = 0;
				}
			}
			
			Game.game().activeAction = newCnt;
		}

		this.createGridWith(Game.game().activeAction.Length, true);
		initBottomGrid();
		}catch{}
	}

	protected override void OnCreateButton(GameObject newButton, int position)
	{
		ActionButtonBuyScript actionBuyBtn = newButton.GetComponent<ActionButtonBuyScript>();
		// The grid position is cast straight to ActionButtonType, so cell order follows the enum
		// order.
		actionBuyBtn.initAs((ActionButtonType)position);
	}
	
	private void initBottomGrid()
	{
		for(int i = 0; i < Game.game().activeAction.Length; i++)
		{
			GameObject newOne = Instantiate(oneBottomItem);
			newOne.transform.SetParent(actionsBottomGrid.transform);
			ActionNumberScript actionBtn = newOne.GetComponent<ActionNumberScript>();
			// The bottom row uses the same index-to-enum cast, so it lines up with the buy buttons
			// above.
			actionBtn.initButtonAs((ActionButtonType)i);
			
			actionBtn.transform.localScale = new Vector3(1f, 1f, 1f);
			newOne.transform.localScale = new Vector3(1f, 1f, 1f);
			newOne.SetActive(true);
		}
		
		oneBottomItem.SetActive(false);
		actionsBottomGrid.enabled = true;
	}
	
	public void onClickedInfo()
	{
		Game.showInfoDialog("info_buy_items_hint", "info_buy_items", "action_0");
	}
}
