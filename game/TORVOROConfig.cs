/*
 * A serializable settings record for sound, music, vibration, tutorial, language and the times of
 * rewards and the rate dialog. coins and isFullVersion are marked NonSerialized and persist only
 * through longName, so encrypt has to run before serialization and decrypt after it. The
 * constructor sets the global touch-device flag from the running platform.
 */
using System;
using UnityEngine;

[Serializable]
public class TORVOROConfig : TORVOROSavable {
	public bool isSound = true;
	public bool isMusic = true;
	public bool isVibrate = true;
	public bool showTutorialInNextGame = true;
	public bool isFirstOpen = true;

	[NonSerialized]
	public long coins = 0;
	[NonSerialized]
	public bool isFullVersion = false;

	[UnityEngine.SerializeField]
	private String longName;

	public string language = "English";

	public int versionTranslations;
	public int version;
	
	public long timeLastReward;
	public long timeLastRateAppDialog;
	public bool wasRateClickedOk;

	public bool wasTutorialShowed;

	public TORVOROConfig() {
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			TORVOROConst.isTouchDevice = true;
		} else {
			TORVOROConst.isTouchDevice = false;
		}
	}

	

	/// <summary>
	/// Applies the language to this config, to Localization and to TORVOROLocalization, refreshes
	/// the fonts, then saves the config. A failure is logged and leaves the earlier steps applied.
	/// </summary>
	public void updateLanguage(String newLanguage) {
		try {
		TORVORO.d ("Language: " + newLanguage);
		this.language = newLanguage;
		Localization.language = newLanguage;
		TORVOROLocalization.Set (newLanguage);
		TORVOROFontMgr.mgr ().forceNotifyRefreshFont ();
		
		TORVOROFilesUtils.SaveConfig (this);
		} catch (Exception ex) {
			Debug.LogError(ex);
		}
	}

	public override void decrypt() {
		longName = AvoEx.AesEncryptor.DecryptIV (longName, TORVOROConst.encryptVector);
		// The plaintext holds two values joined by "|", for example "120|True". Index 0 is parsed
		// as the coin count and index 1 as the flag.
		String[] split = longName.Split ('|');

		this.coins = Int64.Parse (split [0]);
		this.isFullVersion = Boolean.Parse (split [1]);
	}

	public override void encrypt() {
		longName = AvoEx.AesEncryptor.EncryptIV ("" + this.coins + "|" + this.isFullVersion, TORVOROConst.encryptVector);
	}
}
