/*
 * Dialog offering one of three special in-app packs. onShowAs stores the pack index, fills the
 * view, pauses the game by setting Time.timeScale to 0 and shows the panel. onShowUpdate makes
 * only the chosen pack object visible, remembers that pack's product id, and shows its store price
 * with its gem and money amounts. The buy button passes the remembered id to Game.onPurchaseItem
 * with a callback that ignores the result.
 */
using UnityEngine;

public class SpecialPackDialog : TORVOROGuiPanelInterface {

    public UILabel realItemPrice;
    public GameObject pack1;
    public GameObject pack2;
    public GameObject pack3;
    public UILabel addGems1;
    public UILabel addGems2;
    public UILabel addGems3;

    public UILabel addMoney1;
    public UILabel addMoney2;
    public UILabel addMoney3;

    private int packID;
    private string currentSki = string.Empty;

    /// <summary>
    /// Loads the panel by resource path and name.
    /// </summary>
    public static SpecialPackDialog create() {
        return TORVOROGuiPanelInterface.create<SpecialPackDialog>("NEWUI/SpecialPackDialog", "SpecialPackDialog");
    }

    /// <summary>
    /// Finds an open panel by name and returns null when none is open or it is a different type.
    /// </summary>
    public static SpecialPackDialog getIfExist() {
        TORVOROGuiPanelInterface panel = TORVOROGuiPanelInterface.findUI("SpecialPackDialog");
        if(panel != null && panel is SpecialPackDialog) {
            return (SpecialPackDialog)panel;
        }

        return null;
    }

    /// <summary>
    /// Content is filled before onShow so the panel appears already populated. An id outside 0 to 2
    /// matches no case, which leaves the pack objects and currentSki as they were.
    /// </summary>
    public SpecialPackDialog onShowAs(int id) {
        packID = id;
        onShowUpdate();
        Time.timeScale = 0;
        return (SpecialPackDialog)onShow();
    }

    public override void onShowUpdate() {
        switch (packID) {
            case 0: {
                    updateAsPack1();
                    break;
                }
            case 1: {
                    updateAsPack2();
                    break;
                }
            case 2: {
                    updateAsPack3();
                    break;
                }
        }
    }

    private void updateAsPack1() {
        pack2.SetActive(false);
        pack3.SetActive(false);
        pack1.SetActive(true);

        // currentSki is what onClickedBuyItem buys, so it must follow the visible pack.
        currentSki = TORVOROGame.IAP_MONEY_SPECIAL_1_SKI;

        realItemPrice.text = string.Empty + Game.get().getProductPriceFor(currentSki);

        addGems1.text = string.Empty + TORVOROGame.IAP_DIAMONDS_SPECIAL_1;
        addMoney1.text = string.Empty + TORVOROGame.IAP_MONEY_SPECIAL_1;
    }

    private void updateAsPack2() {
        pack1.SetActive(false);
        pack3.SetActive(false);
        pack2.SetActive(true);

        currentSki = TORVOROGame.IAP_MONEY_SPECIAL_2_SKI;

        realItemPrice.text = string.Empty + Game.get().getProductPriceFor(currentSki);

        addGems2.text = string.Empty + TORVOROGame.IAP_DIAMONDS_SPECIAL_2;
        addMoney2.text = string.Empty + TORVOROGame.IAP_MONEY_SPECIAL_2;
    }

    private void updateAsPack3() {
        pack2.SetActive(false);
        pack1.SetActive(false);
        pack3.SetActive(true);

        currentSki = TORVOROGame.IAP_MONEY_SPECIAL_3_SKI;

        realItemPrice.text = string.Empty + Game.get().getProductPriceFor(currentSki);

        addGems3.text = string.Empty + TORVOROGame.IAP_DIAMONDS_SPECIAL_3;
        addMoney3.text = string.Empty + TORVOROGame.IAP_MONEY_SPECIAL_3;
    }

    public void onClickedBuyItem() {
        Game.get().onPurchaseItem(currentSki, (bool success) => { });
    }
}
