/*
 * Drives one button in a language list. createAsLang stores the language id, its position as
 * btnID, the chooser delegate and the parent panel, and then calls initButton. initButton fills
 * the label text and the flag, which is looked up through the parent panel, and hooks
 * onChangeLanguage to the UIButton click. A click writes the language to the configuration and
 * then notifies the delegate.
 */
using UnityEngine;

public class TORVOROButtonLanguageScript : TORVOROButtonBaseScript
{
  public UI2DSprite icoFlag;
  public UILabel tvText;
  [HideInInspector]
  public string languageID = "English";
  private IChooseLanguageInterface delLang;
  private TORVOROLanguagePanel parentLang;

  protected override void initButton()
  {
    if (this.tvText != null && TORVOROConst.languageDictionary.ContainsKey(this.languageID))
      this.tvText.text = TORVOROConst.languageDictionary[this.languageID][0];
    this.onSetFlag(this.languageID);
    UIButton button = this.GetComponent<UIButton>();
    if (button == null)
      return;
    EventDelegate.Add(button.onClick, new EventDelegate.Callback(this.onChangeLanguage));
  }

  public void createAsLang(string langId, int position, IChooseLanguageInterface delegateLang, TORVOROLanguagePanel notifyParent)
  {
    this.languageID = langId;
    this.delLang = delegateLang;
    this.btnID = position;
    this.parentLang = notifyParent;
    this.initButton();
  }

  private void onSetFlag(string langID)
  {
    try
    {
      // The flag is set only when tvText exists too. If parentLang is still null, the lookup
      // throws and the catch below logs it.
      if (this.tvText != null && TORVOROConst.languageDictionary.ContainsKey(this.languageID))
        this.icoFlag.sprite2D = this.parentLang.findFlagForName(TORVOROConst.languageDictionary[this.languageID][1]);
      else
        this.icoFlag.sprite2D = null;
    }
    catch (System.Exception ex)
    {
      TORVOROBaseAbstract.exc(ex);
    }
  }

  public void onChangeLanguage()
  {
    // The configuration is updated before the delegate hears of the choice, so the delegate
    // already sees the new language in conf().
    if (TORVORO.conf() != null)
      TORVORO.conf().updateLanguage(this.languageID);
    if (this.delLang == null)
      return;
    this.delLang.onChoosedLanguage(this.languageID);
  }
}
