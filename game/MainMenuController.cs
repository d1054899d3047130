/*
 * Drives the main menu scene. On awake it registers itself with Game. It switches screens by
 * hiding every panel and then showing one, and it forwards button clicks to Game, analytics, store
 * links, mail and ads. As the save/load panel's parent through ISaveLoadInterface, it loads a
 * chosen save and then that save's world scene. A new game starts behind the loading screen, and
 * the restart and intro are deferred through TORVOROThread.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using System.Threading;

public class MainMenuController : TORVOROGameSceneController,ISaveLoadInterface {
	
	public PanelMultipleSaveLoadActions multipleSaveLoadPanel;
	
	public TORVOROGuiPanelInterface mainMenu;
	
	public TORVOROGuiPanelInterface settingsMenu;
	
	public AboutMenuActions aboutMenu;
	
	public TORVOROGuiPanelInterface wikiMineralsMenu;
	
	public RateGamePanelActions rateGameDialog;
	
	public TORVOROGuiPanelInterface settingsPanel;
	
	public TORVOROGuiPanelInterface languagePanel;

	public TORVOROGuiPanelInterface syncPanel;
	
	void ISaveLoadInterface.onCloseDialog() {
		resumeGame();
	}
	
	/// <summary>
	/// Saving does nothing here; of the save/load callbacks, only loading and closing are handled.
	/// </summary>
	void ISaveLoadInterface.onSaveGameDelegate(string toSave, int id) {
	}
	
	/// <summary>
	/// The loading screen starts before the scene switch so it covers it; the save is loaded first,
	/// so its world's scene (worldTypeID + 2) is the one loaded.
	/// </summary>
	void ISaveLoadInterface.onLoadGameDelegate(string toLoad) {
		Game.get().startLoadingScreen();
		Game.get().loadGame(toLoad);
		SceneManager.LoadSceneAsync(Game.game().worldTypeID + 2);
	}

	public static MainMenuController get(){
		// The as cast returns null when the current scene controller is not a MainMenuController.
		return TORVOROGameSceneController.instance as MainMenuController;
	}

	/// <summary>
	/// Every open method relies on this to leave only its target visible, so each panel field must
	/// be assigned. Any new panel must be added here too.
	/// </summary>
	public override void hideAllUI ()
	{
		mainMenu.gameObject.SetActive (false);

		settingsMenu.gameObject.SetActive (false);

		aboutMenu.gameObject.SetActive (false);

		wikiMineralsMenu.gameObject.SetActive (false);

		settingsPanel.gameObject.SetActive (false);
        
		languagePanel.gameObject.SetActive (false);
        
		multipleSaveLoadPanel.gameObject.SetActive (false);

		rateGameDialog.gameObject.SetActive (false);

		syncPanel.gameObject.SetActive (false);
	}

	protected override void enableAllUIForCreate(){

	}

	protected override void start ()
	{
		mainMenu.onShow ();
	}

	protected override void resume ()
	{
		mainMenu.onShow ();
	}

	void Start(){
			FactorySoundManager.factory().updateMusic(0);
			// The null check allows a scene without a main menu. The active check keeps a menu
			// that is already showing from being shown again.
			if (mainMenu != null && !mainMenu.isActiveAndEnabled) {
					mainMenu.onShow ();
			}
	}

	public bool showRateDialog(){
		bool show = false;
		// Returns false when no rate dialog is assigned; otherwise it returns whatever showPanel
		// reports.
		if(rateGameDialog != null){
			show = rateGameDialog.showPanel ();
		}
		return   show;
	}

	public void openSyncUI(){
		hideAllUI ();
		if (syncPanel != null) {
						syncPanel.onShow ();
				}
	}
	
	protected override void onAwake ()
	{
		Game.get().mainMenuCtr = this;
		TORVOROSoundManager.sound().offSoundOnStart = true;
		useGUILayout = false;
		// Resets time to normal speed. With a timeScale of 0, the WaitForSeconds in buyFunc would
		// never finish.
		Time.timeScale = 1;
	}
	
	public void openShoop(){
		Game.get().onOpenShopUI(null).onOpenDiamontShop();
	}
	
	public void openSettings(){
		openSettingsPanel();
	}
	
	public void openAbout(){
		TORVOROAnalyticsUtils.onClickEvent("Open about screen");
		hideAllUI()	;
		aboutMenu.onShow();
	}
	
	public void onChangeLanguage(string newLanguage){
		Game.config().updateLanguage (newLanguage);
		// Reopens the settings panel after the language changes.
		openSettingsPanel ();
	}
	
	public void openLanguagePanel(){
		hideAllUI()	;
		// hideAllUI has just turned settingsMenu off, so it is enabled again here along with the
		// language panel.
		settingsMenu.gameObject.SetActive(true);
		languagePanel.onShow();
	}
	
	public void openSettingsPanel(){
		hideAllUI()	;
		settingsMenu.gameObject.SetActive(true);
		settingsPanel.onShow();
	}
	
	public void openWikiMinerals(){
		hideAllUI()	;
		wikiMineralsMenu.onShow();
	}
	
	public void onNewGame(){
		Game.get().startLoadingScreen();
		Resources.UnloadUnusedAssets();
		// The restart and intro run in a callback scheduled with 500 on this controller, so the
		// loading screen and asset unload are issued first.
		TORVOROThread.onPostStart(this, 500, delegate()
		{
			Game.game().restartGame();
			IntroScriptActions.create().onShow();
			
		});
	}
	
	public void onLoadGame(){
		hideAllUI()	;
		multipleSaveLoadPanel.showPanelAs (true);
		// Makes this controller the ISaveLoadInterface that receives the panel's load and close
		// callbacks.
		multipleSaveLoadPanel.setParent (this);
	}

	public void openLeaderBoard(){
		Game.get().showLeaderboards();
	}
	
	public void openAchievements(){
		Game.get().showAchievements();
	}
	
	public void onRestorePurchases(){
		Game.get ().restorePurchase ();
	}
	
	public void onShowAds(){
		AdsChartboost.onShowRewardAds();
	}
	
	public void onClickOurApps(){
		TORVOROAnalyticsUtils.onClickEvent("Click Our Apps");
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}
	
	public void onRateApp(){
		TORVOROAnalyticsUtils.onClickEvent("Click rate app");
		rateApp ();
	}

	public static void rateApp(){
		try{
			// Records when the rate prompt was last acted on and saves it before opening the store
			// page. Any exception is logged rather than thrown.
			Game.config().rateAppLastTime = Game.getTime();
			Game.get().saveConfig();
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.game.drillworld");
		}catch(Exception ex){
			Debug.LogException(ex);
		}
	}

	public void onSendFeedback(){
		// Device info is appended to the mail subject.
		string info = BelteRexV2.getDeviceInfoString(" ");
		TORVOROAnalyticsUtils.onClickEvent("Clicked send feedback");
		UM_ShareUtility.SendMail ("Digger Machine - feedback ("+info+")", string.Empty, "feedback@studio.example");
		Debug.Log ("success");
	}
	
	public void onBuyFullVersion() {
		StartCoroutine(buyFunc());
	}

	private IEnumerator buyFunc(){
		// Waits 0.2 s of scaled time, then blocks for another 100 ms before starting the purchase.
		yield return new WaitForSeconds(0.2f);
		Thread.Sleep(100);
		Game.get().onBuyFullVersion(TORVOROGame.IAP_REMOVE_ADS);
	}

	private void LateUpdate(){
		// On Android the back button arrives as Escape, so pressing back quits from the main menu.
		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.Quit();
		}
	}
}
