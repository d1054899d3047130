/*
 * One shop row that sells missing fuel or life for money. The unit price is the Config cost for
 * the row's type, scaled by player level when a player exists, and the row offers as much of the
 * gap to the maximum as current money covers. Buying deducts money, fills the bar, recomputes and
 * asks the parent panel to refresh all rows.
 */
using UnityEngine;

public class BuyFuelShopActions : MonoBehaviour
{
	public BuyFuelShopMainActions parent;
	public UILabel tvCost;
	public TORVOROButton btnBuy;
	public ProgressType typeId = ProgressType.Fuel;
	
	private float missingProgress = 0f;
	private float costNeeded = 0f;
	

	private void updateNormalButtons()
	{
		tvCost.text = Game.showMoney((ulong)costNeeded);
		
		// Checks truncate to int, so a gap or price below 1 counts as nothing to buy; the button
		// also needs money for at least one unit.
		if((int)missingProgress == 0 || (int)costNeeded == 0
			|| Game.game().activeMoney < costOneItem)
		{
			btnBuy.disableBtn();
		}
		else
		{
			btnBuy.enableBtn();
		}
	}
	
	private float costOneItem = 1f;
	private void recountForCurrentProgressType()
	{
		missingProgress = 0f;
		costNeeded = 0f;
		costOneItem = ((int)typeId == (int)ProgressType.Fuel) ? Config.FUEL_COST : Config.LIFE_COST;
		
		if(InGameController.getPlayer() != null)
		{
			// Example: level 2 gives 2*10+1 = 21, so a Config cost of 3 becomes 63 per unit.
			int lvl = InGameController.getPlayer().recountPlayerLevel() * 10 + 1;
			costOneItem *= lvl;
		}
		
		setMaxPossibleUpdate();
		updateNormalButtons();
	}
	
	public void onShowUpdate()
	{
		recountForCurrentProgressType();
	}

	private void setMaxPossibleUpdate()
	{
		float maxCanBuy = Game.game().maxProgressBars[(int)typeId] - Game.game().activeProgressBars[(int)typeId];		
		// A gap of 0.1 or less counts as full.
		if(maxCanBuy <= 0.1f)
		{
			missingProgress = 0;
			costNeeded = 0;
			updateNormalButtons();
			return;
		}
		
		if(Game.game().activeMoney >= maxCanBuy * costOneItem)
		{
			missingProgress = maxCanBuy;
			costNeeded = maxCanBuy * costOneItem;
		}
		else 
		{
			// Example: money 50, unit 21, gap 10: 50 < 210, so missingProgress = 50/21 ≈ 2.38 and
			// cost ≈ 50.
			missingProgress = Game.game().activeMoney / costOneItem;
			costNeeded = missingProgress * costOneItem;
		}
		
		updateNormalButtons();
	}
	
	public void onBtnBuyClicked()
	{
		Game.soundPlayer().playBtnSell();

		// The float cost is truncated when subtracted and money is clamped at zero; the bar is
		// then clamped to its maximum.
		Game.game().activeMoney -= (long)costNeeded;
		if(Game.game().activeMoney < 0)
		{
			Game.game().activeMoney = 0;
		}
		
		Game.game().activeProgressBars[(int)typeId] += missingProgress;
		if(Game.game().activeProgressBars[(int)typeId] > Game.game().maxProgressBars[(int)typeId])
		{
			Game.game().activeProgressBars[(int)typeId] = Game.game().maxProgressBars[(int)typeId];
		}
		
		missingProgress = 0;
		costNeeded = 0;
		recountForCurrentProgressType();
		
		updateNormalButtons();
		if(parent != null)
		{
			// Every row's price and the ad refill are worked out again from the money and bars left.
			parent.onShowUpdate();
		}
	}

}
