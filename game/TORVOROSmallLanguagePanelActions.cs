/*
 * Shows a compact language panel whose buttons are built lazily the first time onShow runs. Each
 * button is cloned from oneButtonLang, and this panel is set as its parentActions. It is then
 * created with langDelegate, the language id and its index. langDelegate must therefore be
 * assigned before the first show, as the popup logo view does. The wasCreated flag stops later
 * shows from adding the buttons again.
 */
using UnityEngine;

public class TORVOROSmallLanguagePanelActions : TORVOROGuiPanelInterface
{
  public Sprite[] flagSprites;
  public TORVOROButtonSmallLanguageScript oneButtonLang;
  public UIGrid gridLangs;
  [HideInInspector]
  public IChooseLanguageInterface langDelegate;
  private bool wasCreated;

  public override TORVOROGuiPanelInterface onShow()
  {
    this.createButtons();
    // The buttons are built before the base class shows the panel.
    return base.onShow();
  }

  private void createButtons()
  {
    if (this.wasCreated || this.oneButtonLang == null)
      return;
    int languageCount = 0;
    if (TORVOROLocalization.mLanguages != null)
      languageCount = TORVOROLocalization.mLanguages.Length;
    for (int index = 0; index < languageCount; ++index)
    {
      GameObject go = UnityEngine.Object.Instantiate<GameObject>(this.oneButtonLang.gameObject);
      go.transform.SetParent(this.gridLangs.transform);
      TORVOROButtonSmallLanguageScript button = go.GetComponent<TORVOROButtonSmallLanguageScript>();
      button.parentActions = this;
      // langDelegate is read here, at build time, so changing it after the first show does not
      // reach buttons that already exist.
      button.createAsLang(this.langDelegate, TORVOROLocalization.mLanguages[index], index);
      go.transform.localScale = new Vector3(1f, 1f, 1f);
      // wasCreated is set inside the loop, so with zero languages it stays false and a later
      // onShow tries again.
      this.wasCreated = true;
      go.SetActive(true);
    }
    // Sorting is applied after every button is parented.
    this.gridLangs.sorting = UIGrid.Sorting.Alphabetic;
    this.gridLangs.enabled = true;
  }

  public Sprite findFlagForName(string nameAsEN)
  {
    for (int index = 0; index < this.flagSprites.Length; ++index)
    {
      if (this.flagSprites[index].name.Equals("flag" + nameAsEN))
        return this.flagSprites[index];
    }
    // Without a match the first sprite is returned, and an empty array throws.
    return this.flagSprites[0];
  }
}
