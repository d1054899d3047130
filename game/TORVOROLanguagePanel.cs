/*
 * Fills gridLangs with one language button per entry in TORVOROLocalization.mLanguages when the
 * panel wakes. Each button is cloned from oneButtonLang and created with this panel as both its
 * chooser delegate and its flag source. When a button is chosen, the interface method forwards the
 * id to the virtual onChoosedNewLanguage, which does nothing here and is meant for subclasses.
 */
using UnityEngine;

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
      if (this.flagSprites[index].name.Equals("flag" + nameAsEN))
        return this.flagSprites[index];
    }
    // Without a "flag" + name match the first sprite is returned, and an empty array throws.
    return this.flagSprites[0];
  }

  public Sprite getFlagFor(int pos)
  {
    // pos is not range-checked and must lie within flagSprites.
    return this.flagSprites[pos];
  }

  private void createButtons()
  {
    if (this.oneButtonLang == null)
      return;
    int languageCount = 0;
    // When mLanguages is null the count stays 0 and no buttons are made.
    if (TORVOROLocalization.mLanguages != null)
      languageCount = TORVOROLocalization.mLanguages.Length;
    for (int index = 0; index < languageCount; ++index)
    {
      GameObject buttonObject = UnityEngine.Object.Instantiate<GameObject>(this.oneButtonLang.gameObject);
      try
      {
        buttonObject.GetComponent<TORVOROButtonLanguageScript>().createAsLang(TORVOROLocalization.mLanguages[index], index, this, this);
      }
      catch (System.Exception ex)
      {
        // A failing createAsLang is only logged, and the button is still parented and shown.
        Debug.LogException(ex);
      }
      buttonObject.transform.SetParent(this.gridLangs.transform);
      buttonObject.transform.localScale = new Vector3(1f, 1f, 1f);
      buttonObject.SetActive(true);
    }
    // Sorting is set after every clone has been added, so NGUI orders the children by name rather
    // than by creation index.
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
