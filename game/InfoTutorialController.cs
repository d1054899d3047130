/*
 * Button handlers for the tutorial hints. One closes the open info dialog and the rest open one
 * through Game.showInfoDialog, passing two string keys and a texture name, as the texture
 * parameter of onShowUpgradeHintFor shows.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class InfoTutorialController : MonoBehaviour {

	public void onHideInfo(){
		// If no info dialog is open, the null check makes hiding do nothing.
		if (GameController.get().infoDialogUI != null) {
					GameController.get ().infoDialogUI.onClickOK ();
				}
	}

	public void onShowBackpackHint(){
		Game.showInfoDialog ("info_backpack_hint", "info_backpack", "backpack");
		}	
	
	public void onShowActionsHint(){
		Game.showInfoDialog ("info_actions_hint", "info_actions", "ico_upgrade");
		}
	
	public void onShowFuelHint(){
		Game.showInfoDialog ("info_fuel_hint", "info_fuel", "action_11");
		}
	
	public void onShowRepairHint(){
		Game.showInfoDialog ("info_repair_hint", "info_repair", "action_2");
		}
	
	public void onShowSellHint(){
		Game.showInfoDialog ("info_sell_hint", "info_sell", "ico_money");
		}
	
	public void onShowBuyItemsHint(){
		Game.showInfoDialog ("info_buy_items_hint", "info_buy_items", "action_0");
		}
	
	public void onShowUpgradesHint(){
		Game.showInfoDialog ("info_upgrades_hint", "info_upgrade_title", "fuel_max_normal");
			}
	
	public void onShowUpgradeHintFor(int partId,string texture){
		// The keys are built from the part id, so partId 3 gives "info_upgrade_hint_for_3" and
		// "info_upgrade_title_3". The texture is passed through as given.
		Game.showInfoDialog ("info_upgrade_hint_for_" + partId , "info_upgrade_title_" + partId, texture);
			}

	public void onShowTutorialForMission(){
		Game.showInfoDialog ("info_missions_hint","info_missions", "boardIco");
	}
	
	public void onShowStatisticsHint(){
		Game.showInfoDialog ("info_statistics", "info_stats_hint", "fuel_add_normal");
	}
}
