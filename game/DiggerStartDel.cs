using UnityEngine;

public class DiggerStartDel : TORVOROButtonSmallLanguageScript
{

	/// <summary>
	/// Both targets may be absent, so each one is checked for null before it is told about the
	/// language.
	/// </summary>
	public override void onChangeLanguage()
	{
        if(Game.config() != null) {
		    Game.config ().updateLanguage (languageID);
        }
		if (delLang != null)
		{
			delLang.onChoosedLanguage (languageID);
		}
	}

}
