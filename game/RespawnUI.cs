/*
 * Shows a countdown panel after the player dies, offering a respawn paid with diamonds or with a
 * rewarded ad. On show it records the player's position, ends boss mode and fills the labels; the
 * late update then enables whichever buttons are available and starts the timer. Either purchase
 * hides the panel and respawns the player at the recorded position, while a timeout or close
 * restarts the player instead.
 */
using UnityEngine;

/**
 * RespawnUI
 * 
 * Show when player died.
 */
public class RespawnUI : TORVOROGuiPanelInterface {

	
	public UISprite timerSprite;
	public GameObject btnBuyNewLife;
	public GameObject btnWatchAds;
	public UILabel lEndText; 
	public UILabel lDiamondCost;
	private float timeInSec = 10f; //10s
	private int startCostOfLife = 20; //20 diamond

	private float activePlayerPosX;
	private float activePlayerPosY;

	public static RespawnUI create() {
		return TORVOROGuiPanelInterface.create<RespawnUI>("NEWUI/RespawnUI", "RespawnUI");
	}

	/// <summary>
	/// Calculate cost of life which depends on number of user death in same day
	/// cost = 20*number of user deth in THIS day 
	/// </summary>
	private int getCostOfLife()
	{
		int userDeathToday = getUserDeathToday ();
		// A stored count of 3 gives 60 diamonds; a count of zero or less is treated as 1, so the
		// price never drops below 20.
		if (userDeathToday<=0) {
			userDeathToday = 1; 
		}
		return startCostOfLife * userDeathToday;
	}

	/// <summary>
	/// A counter saved on another day counts from 1 again.
	/// </summary>
	private int getUserDeathToday()
	{
		// The day stamp defaults to today, so with nothing stored the check passes and the
		// counter's default of 1 applies; in this class, only onClickedBuyNewLife writes these
		// keys.
		if (PlayerPrefs.GetInt ("userDeathTodayDay", BelteRexV2.getTodaysDay()) != BelteRexV2.getTodaysDay())
			return 1;
		return PlayerPrefs.GetInt ("userDeathToday", 1);
	}



	public bool canWeShowRespawnDialog()
	{
		bool diamondResult = isDiamondButtonAvailable();
		bool videoAdsResult = isAdsButtonAvailable ();

		return diamondResult || videoAdsResult;
	}

	private bool isAdsButtonAvailable()
	{
		if(!TORVOROConst.isInternetConnection){
			return false;
		}
		bool result = TORVOROAds.ads().isRewardAdsAvailable();
		if (result)
		{
			// Each option is also gated by its own AdvertiseUtils key, which is incremented after
			// that option is used.
			result = AdvertiseUtils.canShowAdsFor(AdvertiseUtils.ADS_RESQUE_DIGGER_BY_WATCHING);
		}
		return result;
	}

	private bool isDiamondButtonAvailable()
	{
		bool result = Game.getDiamonds() < getCostOfLife()?false:true;
		if (result)
		{
			result = AdvertiseUtils.canShowAdsFor(AdvertiseUtils.ADS_RESQUE_DIGGER_BY_DIAMONDS);
		}
		return result;
	}

	public override void onShowUpdate()
	{
		
		resetPlaying ();
		// The position is captured now because the respawn handlers pass it to buyNewLifeForDiggi
		// after the panel is hidden.
		activePlayerPosX = InGameController.getPlayer ().getPlayerPosX ();
		activePlayerPosY = InGameController.getPlayer ().getPlayerPosY ();
		GameController.getMainUI ().updateBtnStackVisibility (false);
		GameController.getMainUI ().disableCompas ();
		lDiamondCost.text = TORVOROLoc.Get ("respawnui_for_diamonds").Replace ("%1%",""+getCostOfLife());
		if (canWeShowRespawnDialog ()) {
			lEndText.text = TORVOROLoc.Get ("respawnui_desc");
		} else {
			lEndText.text = TORVOROLoc.Get ("respawnui_desc_no_respawn");
		}
	}

	
	public override void onShowLateUpdate ()
	{
		// Stopping first means the fresh countdown started in recountAgain is the only one
		// running.
		stopTimer ();
		recountAgain();
		Game.get ().forceSave ();
	}

	private void recountAgain()
	{
		btnBuyNewLife.SetActive (isDiamondButtonAvailable ());
		btnWatchAds.SetActive(isAdsButtonAvailable ());
		timerSprite.fillAmount = 100f;
		startTimer (timeInSec * 1000f);
	}

	void Update()
	{
		updateTimer ();
	}

	protected override void onTimerEnd ()
	{
		timerSprite.fillAmount = 0f;
		// Timing out behaves like closing, so the player is restarted instead of being revived in
		// place.
		onClickClose ();
	}
	
	protected override void onTimerUpdate (float toEnd)
	{
		timerSprite.fillAmount = toEnd/timeInSec;
	}

	private void resetPlaying()
	{
		GameController.getMainUI ().updateBtnStackVisibility (false);
		GameController.getMainUI ().disableCompas ();
		// A boss that is still alive is refilled to full health.
		if(Game.activeBossLife>0){
			Game.activeBossLife = Game.maxBossLife;
		}
		Game.isBossMode = false ;
	}

	public void onClickedWatchAds()
	{
		stopTimer ();
		// Freeze the game while the ad plays (onShowRewardAds opens it). On failure both buttons
		// are re-evaluated, but the timer is not restarted.
		Time.timeScale = 0;
		btnWatchAds.SetActive (false);
		Game.get().onShowRewardAds(delegate(bool isSuccess){
			if(isSuccess)
			{
				onHide();
				AdvertiseUtils.incrementAdsFor(AdvertiseUtils.ADS_RESQUE_DIGGER_BY_WATCHING);
				GameController.get().buyNewLifeForDiggi(true, activePlayerPosX, activePlayerPosY);
			}else{
				stopTimer ();
				btnBuyNewLife.SetActive (isDiamondButtonAvailable ());
				btnWatchAds.SetActive(isAdsButtonAvailable ());
			}
		});
	}

	public void onClickedBuyNewLife()
	{
		stopTimer ();
		// The price is read before the counter rises: with a stored count of 1 the player pays 20
		// and 2 is saved, so the next purchase that day costs 40.
		Game.addDiamonds(-getCostOfLife());
		Game.get().forceSave();
		AdvertiseUtils.incrementAdsFor(AdvertiseUtils.ADS_RESQUE_DIGGER_BY_DIAMONDS);

		int userDeathToday = getUserDeathToday ();
		userDeathToday += 1;
		PlayerPrefs.SetInt ("userDeathToday", userDeathToday);
		PlayerPrefs.SetInt ("userDeathTodayDay", BelteRexV2.getTodaysDay());

		onHide();
		GameController.get().buyNewLifeForDiggi(false, activePlayerPosX, activePlayerPosY);
	}

	public override void onClickClose ()
	{
		InGameController.get ().restartPlayerAfterDeath ();
		base.onClickClose ();
	}

}
