using UnityEngine;

/// <summary>
/// The diamond shop: four diamond packs bought through the store (Game.onPurchaseItem). A paid pack
/// is granted by Game.onPurchased; an unpaid one grants nothing and the player is told.
/// </summary>
public class IAPMainPanel : TORVOROGuiShopPanel
{
	public UILabel lDiamonds;
	public TORVOROButton btnBuyPack1;
	public TORVOROButton btnBuyPack2;
	public TORVOROButton btnBuyPack3;
	public TORVOROButton btnBuyPack4;

	public override void onAwake(TORVOROData data)
	{
		btnBuyPack1.addOnClickDelegate(this, "onClickBuyPack1");
		btnBuyPack2.addOnClickDelegate(this, "onClickBuyPack2");
		btnBuyPack3.addOnClickDelegate(this, "onClickBuyPack3");
		btnBuyPack4.addOnClickDelegate(this, "onClickBuyPack4");
	}

	public void onOpenDiamontShop()
	{
		onShow();
	}

	public override void onShowUpdate()
	{
		base.onShowUpdate();
		refreshDiamonds();
	}

	public void onClickBuyPack1()
	{
		buyItem(TORVOROGame.IAP_MONEY_PACK_1);
	}

	public void onClickBuyPack2()
	{
		buyItem(TORVOROGame.IAP_MONEY_PACK_2);
	}

	public void onClickBuyPack3()
	{
		buyItem(TORVOROGame.IAP_MONEY_PACK_3);
	}

	public void onClickBuyPack4()
	{
		buyItem(TORVOROGame.IAP_MONEY_PACK_4);
	}

	/// <summary>
	/// The IAP loading panel covers the store's answer, as in TORVORO.onBuyFullVersion; the store
	/// grants a paid pack itself (Game.onPurchased) before the answer comes.
	/// </summary>
	private void buyItem(string ski)
	{
		Game.get().startLoadingIAP();
		Game.get().onPurchaseItem(ski, delegate (bool success)
		{
			Game.get().stopLoadingIAP();
			if (!success)
			{
				DialogUtils.showOKDialog(Localization.Get("dialog_purchase_failed"), Localization.Get("dialog_title_info"), null);
				return;
			}
			refreshDiamonds();
		});
	}

	private void refreshDiamonds()
	{
		if (Game.config() == null)
			return;
		lDiamonds.text = string.Empty + Game.getDiamonds();
	}
}
