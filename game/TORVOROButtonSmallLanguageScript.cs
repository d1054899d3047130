/*
 * One entry in the compact language picker: createAsLang fills its flag and name from the language
 * dictionary and hooks its click to onChangeLanguage, which stores the language in the config and
 * then tells the delegate.
 */
using UnityEngine;

public class TORVOROButtonSmallLanguageScript : MonoBehaviour
{
  public UI2DSprite spriteFlag;
  public UILabel lLangName;
  public TORVOROSmallLanguagePanelActions parentActions;
  protected IChooseLanguageInterface delLang;
  protected string languageID = "English";

  /// <summary>
  /// Requires spriteFlag, lLangName and a UIButton on this object; an unknown language shows
  /// "Unknown" with no flag.
  /// </summary>
  public void createAsLang(IChooseLanguageInterface delegateLang, string langId, int posID)
  {
    this.languageID = langId;
    this.delLang = delegateLang;
    // Entry 0 of the dictionary value is shown as the name, and entry 1 is matched against the
    // flag sprite names.
    if (TORVOROConst.languageDictionary.ContainsKey(this.languageID))
    {
      this.spriteFlag.sprite2D = this.parentActions.findFlagForName(TORVOROConst.languageDictionary[this.languageID][1]);
      this.lLangName.text = TORVOROConst.languageDictionary[this.languageID][0];
    }
    else
    {
      this.spriteFlag.sprite2D = null;
      this.lLangName.text = "Unknown";
    }
    UIButton button = this.GetComponent<UIButton>();
    EventDelegate.Add(button.onClick, new EventDelegate.Callback(this.onChangeLanguage));
  }

  public virtual void onChangeLanguage()
  {
    // The config is updated before the delegate runs, so the delegate already sees the new
    // language.
    if (TORVORO.conf() != null)
      TORVORO.conf().updateLanguage(this.languageID);
    if (this.delLang == null)
      return;
    this.delLang.onChoosedLanguage(this.languageID);
  }
}
