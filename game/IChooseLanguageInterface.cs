/// <summary>
/// Listener of the language buttons.
/// </summary>
public interface IChooseLanguageInterface
{
	void onChoosedLanguage(string newLangID);
}
