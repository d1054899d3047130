/*
 * Keeps a button showing the configured language's name and flag. Awake sets a refresh rate and
 * fills the button once, and customUpdate refills it while the object is active. initButton
 * compares the configured language with prevLanguage and returns early when it has not changed.
 */
using System;
using UnityEngine;

public class TORVOROButtonDefaultLanguageScript : TORVOROCustomTimeRefreshScript
{
  public UI2DSprite icoFlag;
  public UILabel tvText;
  public Sprite[] flagSprites;
  private string prevLanguage;

  private void Awake()
  {
    this.updateNumberPerSecond = 4f;
    this.initButton();
  }

  public override void customUpdate()
  {
    if (!this.isActiveAndEnabled)
      return;
    this.initButton();
  }

  protected void initButton()
  {
    if (TORVORO.conf() == null || this.prevLanguage == TORVORO.conf().language)
      return;
    // Each languageDictionary entry is read as an array: index 0 is the text shown on the label,
    // and index 1 is the name used to find the flag sprite.
    if (this.tvText != null && TORVOROConst.languageDictionary.ContainsKey(TORVORO.conf().language))
      this.tvText.text = TORVOROConst.languageDictionary[TORVORO.conf().language][0];
    this.onSetFlag();
    // prevLanguage is recorded even when the flag lookup failed, so the same language is not
    // retried on later updates.
    this.prevLanguage = TORVORO.conf().language;
  }

  private void onSetFlag()
  {
    try
    {
      if (TORVOROConst.languageDictionary.ContainsKey(TORVORO.conf().language))
        this.icoFlag.sprite2D = this.findFlagForName(TORVOROConst.languageDictionary[TORVORO.conf().language][1]);
      else
        this.icoFlag.sprite2D = null;
    }
    catch (Exception ex)
    {
      TORVOROBaseAbstract.exc(ex);
    }
  }

  private Sprite findFlagForName(string nameAsEN)
  {
    for (int index = 0; index < this.flagSprites.Length; ++index)
    {
      if (this.flagSprites[index].name.Equals("flag" + nameAsEN))
        return this.flagSprites[index];
    }
    // Falls back to the first sprite when no "flag" + name match exists. With an empty array this
    // throws, which onSetFlag's catch logs.
    return this.flagSprites[0];
  }
}
