/*
 * Confirmation dialog for building a base: it shows the diamond cost, and the money cost only when
 * above zero, then on Build reports OK to the dialog's delegate, hides and forces a save.
 */
using UnityEngine;

public class BaseBuildDialog : TORVOROGuiPanelInterface
{
	public UILabel lDiamonds;
	public UILabel lMoney;
	public GameObject objMoney;
	
	public static BaseBuildDialog create()
	{
		return TORVOROGuiPanelInterface.create<BaseBuildDialog>("NEWUI/BaseBuildDialog", "BaseBuildDialog");
	}
	
	public override void onAwake (TORVOROData data)
	{
	}

	public BaseBuildDialog onShowFor(BuildBaseScript baseToBuild)
	{
		lDiamonds.text = string.Empty + baseToBuild.getDiamondCost();
		long moneyPrice = baseToBuild.getMoneyCost();
		// A zero or negative money cost hides the whole money row instead of showing 0.
		if(moneyPrice > 0)
		{
			lMoney.text = string.Empty + moneyPrice;
			objMoney.SetActive(true);
		}
		else
		{
			lMoney.text = string.Empty;
			objMoney.SetActive(false);
		}
		
		return (BaseBuildDialog)onShow();
	}
	
	public void onClickedBuild()
	{
		delegateDialog(0, TORVORODialogButtonType.DialogOK);
		onHide();
		Game.get().forceSave();
	}
}
