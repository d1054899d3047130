using UnityEngine;

public class DiggerStartDel : RapidBtnStartLanguageScript
{

	/// <summary>
	/// Both targets may be absent, so each one is checked for null before it is told about the
	/// language.
	/// </summary>
	public override void onChangeLanguage()
	{
        if(DigGame.cf() != null) {
		    DigGame.cf ().updateLanguage (languageID);
        }
		if (delLang != null)
		{
			delLang.onChoosedLanguage (languageID);
		}
	}

}
