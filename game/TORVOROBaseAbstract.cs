/*
 * Abstract Unity base for the game's platform services (player accounts, leaderboards,
 * achievements and in-app purchases), plus static logging helpers that every class can call. The
 * service methods do nothing by default and return false or an empty string, so a subclass
 * overrides only what its platform supports; it must still implement onPurchased and
 * onRestorePurchased. Enabling and disabling the component runs the onAddDelegates and
 * onRemoveDelegates hooks.
 */
using System;
using UnityEngine;


public abstract class TORVOROBaseAbstract : MonoBehaviour
{

	protected static bool IAPConnected = false;

	protected bool wasDelegateAdded;

	protected static bool leaderBoardsAreLoaded;

	protected static bool achievementsAreLoaded;

	protected TORVOROBaseAbstract()
	{
	}

	protected virtual void onConnected()
	{
	}

	protected virtual void onAddDelegates()
	{
	}

	protected virtual void onRemoveDelegates()
	{
	}

	public static void d(string logText)
	{
		// In a release build debug output is dropped before it reaches the log controller.
		if (TORVOROConst.isRelease)
		{
			return;
		}
		BelteRex.LogController.logd(logText);
	}

	/// <summary>
	/// Prepends the filter and "&gt; " to the text, so fd("saved", "io") logs "io&gt; saved".
	/// </summary>
	public static void fd(string logText, string filter = "!@#")
	{
		if (TORVOROConst.isRelease)
		{
			return;
		}
		BelteRex.LogController.logd(filter + "> " + logText);
	}

	/// <summary>
	/// Info, error, warning and exception output is not gated by isRelease, so it is logged in
	/// every build.
	/// </summary>
	public static void i(string logText)
	{
		BelteRex.LogController.logi(logText);
	}

	public static void e(string logText)
	{
		BelteRex.LogController.loge(logText);
	}

	public static void w(string logText)
	{
		BelteRex.LogController.logw(logText);
	}

	public static void exc(Exception e, string excText = null)
	{
		BelteRex.LogController.logexc(e, excText);
	}

	/// <summary>
	/// Unity calls this on every enable, so a subclass subscribes to its callbacks here and
	/// unsubscribes in OnDisable to stay balanced.
	/// </summary>
	private void OnEnable()
	{
		this.onAddDelegates();
	}

	private void OnDisable()
	{
		this.onRemoveDelegates();
	}

	public virtual string getUsername()
	{
		return string.Empty;
	}

	public virtual void initGameCenter()
	{
	}

	public virtual void initIAP()
	{
	}

	public virtual void showLeaderboards()
	{
	}

	public virtual void showAchievements()
	{
	}

	public virtual void unlockAchievementsFor(string achievementID)
	{
	}

	public virtual void submitScoreFor(string leaderboard, long newScore, DelegateOnFinishAction finishDelegate)
	{
	}

	public virtual void onPurchaseItem(string ski, DelegateOnFinishBuying fDel)
	{
	}

	public virtual bool isProductBought(string fullVersionId)
	{
		return false;
	}

	public virtual bool isPlayerConnected()
	{
		return false;
	}

	public virtual void restorePurchase()
	{
	}

	public virtual string getProductPriceFor(string ski)
	{
		return string.Empty;
	}

	protected abstract void onPurchased(string ski);

	protected abstract void onRestorePurchased(string ski);

}
