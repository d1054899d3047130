using UnityEngine;

/// <summary>
/// The "not enough money" panel of GameController.checkMoney. With enough money the price is
/// charged and the panel stays closed; otherwise it shows the missing money and offers a reward ad
/// that buys the element for free (when allowed and available) or the shop.
/// </summary>
public class BuyPanelActions : TORVOROGuiPanelInterface
{
	public UILabel tvMoneyNeed;
	public TORVOROButton btnWatchAds;
	public TORVOROButton btnShop;

	private IBuyInterface buyDelegate;

	public static BuyPanelActions create()
	{
		return TORVOROGuiPanelInterface.create<BuyPanelActions>("NEWUI/BuyPanelActions", "BuyPanelActions");
	}

	public override void onAwake(TORVOROData data)
	{
		btnWatchAds.addOnClickDelegate(this, "onClickWatchAds");
		btnShop.addOnClickDelegate(this, "onClickShop");
	}

	/// <summary>
	/// Returns false when the money was there and has been taken (the caller then gives the
	/// element); true when the panel opened instead.
	/// </summary>
	public bool onShowFor(int totalMoney, IBuyInterface delegateBuy, bool allowBuyViaAds)
	{
		if (Game.game().activeMoney >= totalMoney)
		{
			Game.game().activeMoney -= totalMoney;
			return false;
		}

		buyDelegate = delegateBuy;
		tvMoneyNeed.text = Game.showMoney((ulong)(totalMoney - Game.game().activeMoney));
		btnWatchAds.gameObject.SetActive(allowBuyViaAds && TORVOROConst.isInternetConnection && TORVOROAds.ads().isRewardAdsAvailable());
		onShow();
		return true;
	}

	public void onClickWatchAds()
	{
		btnWatchAds.gameObject.SetActive(false);
		IBuyInterface toBuy = buyDelegate;
		Game.@get().onShowRewardAds(delegate (bool isSuccess)
		{
			if (!isSuccess)
			{
				return;
			}
			onHide();
			if (toBuy != null) toBuy.onBuyElement();
		});
	}

	public void onClickShop()
	{
		onHide();
		GameController.@get().openIAPShoop();
	}

	public override void onHide()
	{
		buyDelegate = null;
		base.onHide();
	}
}
