/*
 * An abstract base of platform service hooks for the player name, game center, purchases,
 * leaderboards and achievements. Its virtual methods do nothing or return a neutral value: an
 * empty name, false, or the localized "wiki_title_unknown" text as a price. Subclasses override
 * what they need and must supply showLoadingDialog and closeLoadingDialog. The three protected
 * static flags are shared by every subclass.
 */
using System;
using UnityEngine;

using UM;
using UM.AndroidNative;

public  abstract class TORVOROBaseAbstract2
{
	protected static bool IAPConnected = false;

	protected static bool leaderBoardsAreLoaded = false;

	protected static bool achievementsAreLoaded = false;

	public virtual  string getUsername()
	{
		return String.Empty;
	}

	public  virtual  void initGameCenter()
	{

	}

	public  virtual  void initIAP()
	{

	}
	
	public virtual  void showLeaderboards()
	{

	}

	public virtual  void showAchievements()
	{

	}

	public virtual  void unloadAchievementsFor(MineralType mineralType)
	{
	}

	public abstract void showLoadingDialog();
	public abstract void closeLoadingDialog();

	public virtual  void submitScoreFor(LeaderboardType typeFor, long newScore)
	{

	}
	
	public virtual  void onBuyFullVersion()
	{

	}

	public virtual void onPurchaseItem(string ski)
	{
		
	}

	public virtual void onConsumeItem(string ski)
	{

	}

	public virtual  bool isFullVersionBought()
	{
		return false;
	}
	
	public virtual  bool isPlayerConnected()
	{
		return false;
	}

	public virtual  void restorePurchase()
	{

	}

	public  virtual  string getProductPriceFor(string ski)
	{
		return Localization.Get("wiki_title_unknown");
	}
}
