// Stand-in for NGUI's Localization (NGUI library; not rebuilt): the chosen language and its key-to-text table; a key with no text returns the key itself. No texts are written here.
using System.Collections.Generic;

public static class Localization
{
	static string mLanguage = "English";
	static Dictionary<string, Dictionary<string, string>> mTexts = new Dictionary<string, Dictionary<string, string>>();

	public static string language
	{
		get { return mLanguage; }
		set { mLanguage = value; }
	}

	// Loads the texts of one language and makes it the current one.
	public static void Set(string languageName, Dictionary<string, string> dictionary)
	{
		mTexts[languageName] = dictionary;
		mLanguage = languageName;
	}

	public static string Get(string key)
	{
		return Get(key, true);
	}

	public static string Get(string key, bool warnIfMissing)
	{
		Dictionary<string, string> texts;
		string text;
		if (key != null && mLanguage != null && mTexts.TryGetValue(mLanguage, out texts) && texts != null && texts.TryGetValue(key, out text))
			return text;
		return key;
	}
}
