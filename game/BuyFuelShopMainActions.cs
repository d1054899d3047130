/*
 * Panel owning the fuel and life shop rows and a reward-ad button. Each refresh points every row
 * back at this panel and recounts it. The ad button shows only with internet, at least 2 whole
 * units missing in fuel or life, a reward ad ready and the daily ad limit not reached; a
 * successful ad fills both bars to max and counts toward that limit.
 */
using UnityEngine;

public class BuyFuelShopMainActions : TORVOROGuiPanelInterface
{
	public BuyFuelShopActions[] actions;
	public GameObject btnAdsBuy;
	
	
	public override void onShowUpdate()
	{
		updateAdsButton();
		
		if(actions == null)
		{
			return;
		}

		for(int i = 0; i < actions.Length; i++)
		{
			BuyFuelShopActions oneItem = actions[i];
			oneItem.parent = this;
			oneItem.onShowUpdate ();
		}
	}
	
	
	public void updateAdsButton()
	{
		if(!TORVOROConst.isInternetConnection)
		{
			btnAdsBuy.SetActive(false);
			return;
		}
		
		// Gaps truncate to int, so 1.9 missing counts as 1 and does not qualify.
		int fuelNeeded = (int)(Game.game().maxProgressBars[(int)ProgressType.Fuel] - Game.game().activeProgressBars[(int)ProgressType.Fuel]);
		int lifeNeeded = (int)(Game.game().maxProgressBars[(int)ProgressType.Life] - Game.game().activeProgressBars[(int)ProgressType.Life]);
		
		if(fuelNeeded < 2 && lifeNeeded < 2)
		{
			btnAdsBuy.SetActive(false);
			return;
		}
		
		bool adsAreAvailable = TORVOROAds.ads().isRewardAdsAvailable();
		bool notReachedLimit = false;
		if(adsAreAvailable)
		{
			notReachedLimit = AdvertiseUtils.canShowAdsFor(AdvertiseUtils.ADS_REPAIR_REFUEL_DAILY);
		}
			
		if(!TORVOROConst.isInternetConnection)
		{
			notReachedLimit = false;
		}

		btnAdsBuy.SetActive(notReachedLimit);
	}
	
	public void onBtnAdsClicked()
	{
		// Hidden up front; after a failed ad, onShowUpdate decides again whether it reappears.
		btnAdsBuy.SetActive(false);
		Game.get().onShowRewardAds(delegate(bool isSuccess) 
		{
			if(!isSuccess)
			{
				this.onShowUpdate();
				return;
			}
			
			Game.game().activeProgressBars[(int)ProgressType.Fuel] = Game.game().maxProgressBars[(int)ProgressType.Fuel];
			Game.game().activeProgressBars[(int)ProgressType.Life] = Game.game().maxProgressBars[(int)ProgressType.Life];
			
			AdvertiseUtils.incrementAdsFor (AdvertiseUtils.ADS_REPAIR_REFUEL_DAILY);
			onShowUpdate();
		});
	}
}
