using UnityEngine;

/// <summary>
/// Builds one language button per language at awake; subclasses react to a choice by overriding
/// onChoosedNewLanguage.
/// </summary>
public class TORVOROLanguagePanel : TORVOROGuiPanelInterface, IChooseLanguageInterface
{
  public TORVOROButtonLanguageScript oneButtonLang;
  public UIGrid gridLangs;
  public Sprite[] flagSprites;

  public override void onAwake(TORVOROData data)
  {
    this.createButtons();
  }

  public Sprite findFlagForName(string nameAsEN)
  {
    for (int index = 0; index < this.flagSprites.Length; ++index)
    {
      if (((UnityEngine.Object) this.flagSprites[index]).name.Equals("flag" + nameAsEN))
        return this.flagSprites[index];
    }
    return this.flagSprites[0];
  }

  public Sprite getFlagFor(int pos)
  {
    return this.flagSprites[pos];
  }

  private void createButtons()
  {
    if ((UnityEngine.Object) this.oneButtonLang == (UnityEngine.Object) null)
      return;
    int num = 0;
    if (TORVOROLocalization.mLanguages != null)
      num = TORVOROLocalization.mLanguages.Length;
    for (int index = 0; index < num; ++index)
    {
      // A button that fails to initialise is still added to the grid, so one bad language does not
      // block the rest.
      GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.oneButtonLang.gameObject);
      try
      {
        gameObject.GetComponent<TORVOROButtonLanguageScript>().createAsLang(TORVOROLocalization.mLanguages[index], index, (IChooseLanguageInterface) this, this);
      }
      catch (System.Exception ex)
      {
        Debug.LogException(ex);
      }
      gameObject.transform.SetParent(this.gridLangs.transform);
      gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
      gameObject.SetActive(true);
    }
    // Alphabetic sorting orders the grid by object name, not by language name.
    this.gridLangs.sorting = UIGrid.Sorting.Alphabetic;
    this.gridLangs.enabled = true;
  }

  void IChooseLanguageInterface.onChoosedLanguage(string newLangID)
  {
    this.onChoosedNewLanguage(newLangID);
  }

  protected virtual void onChoosedNewLanguage(string newLangID)
  {
  }
}
