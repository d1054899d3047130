using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static settings and state shared by the framework. TORVOROGameSettings copies its inspector
/// values in here on Awake; the values below are the defaults without it.
/// </summary>
public static class TORVOROConst
{
	public static volatile bool isInternetConnection = false;
	public static volatile bool isChecking = false;
	public static volatile bool isClosing = false;
	public static volatile bool isLoadingSaves = false;

	public static bool isRelease = false;
	public static bool wasConnectedToServices = false;
	public static bool isTouchDevice = true;
	public static bool enableDataChecking = false;

	public static short saveVersion = 1;
	public static short waitingTimeInLogoAfterInit = 2000;
	public static long timeBetweenAdsInMs = 3000;
	public static int gameSessionToNextAds = 0;

	/// <summary>
	/// Status line shown on the start logo.
	/// </summary>
	public static string TORVOROStatus = string.Empty;

	/// <summary>
	/// Read each time, so it follows the data folder of the running program.
	/// </summary>
	public static string gameSavePath
	{
		get { return Application.persistentDataPath + "/"; }
	}

	// Translations and game data that replace the shipped ones when set.
	public static byte[] localizableBytes;
	public static string localizableString;
	public static string dataString;

	public static string serverPath = "http://api.gamestudio.example/";
	public static string serverLogin = string.Empty;
	public static string serverPswd = string.Empty;
	public static int serverTimeOut = 10000;

	public static byte[] encryptVector = new byte[16];

	/// <summary>
	/// Language id to { name in that language, name in English (the flag is "flag" + it) }.
	/// </summary>
	public static Dictionary<string, string[]> languageDictionary = new Dictionary<string, string[]>
	{
		{ "English", new string[] { "English", "English" } },
		{ "Deutsch", new string[] { "Deutsch", "German" } },
		{ "Polski", new string[] { "Polski", "Polish" } },
	};
}
