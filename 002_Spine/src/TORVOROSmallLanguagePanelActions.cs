using UnityEngine;

/// <summary>
/// Compact language picker whose buttons are built on first show only.
/// </summary>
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
    return base.onShow();
  }

  private void createButtons()
  {
    if (this.wasCreated || (UnityEngine.Object) this.oneButtonLang == (UnityEngine.Object) null)
      return;
    int num = 0;
    if (TORVOROLocalization.mLanguages != null)
      num = TORVOROLocalization.mLanguages.Length;
    for (int index = 0; index < num; ++index)
    {
      GameObject go = UnityEngine.Object.Instantiate<GameObject>(this.oneButtonLang.gameObject);
      go.transform.SetParent(this.gridLangs.transform);
      TORVOROButtonSmallLanguageScript component = go.GetComponent<TORVOROButtonSmallLanguageScript>();
      // parentActions must be set before createAsLang, which uses it for the flag lookup.
      component.parentActions = this;
      // Buttons get the delegate present at creation; changing langDelegate later does not reach
      // them.
      component.createAsLang(this.langDelegate, TORVOROLocalization.mLanguages[index], index);
      go.transform.localScale = new Vector3(1f, 1f, 1f);
      this.wasCreated = true;
      go.SetActive(true);
    }
    this.gridLangs.sorting = UIGrid.Sorting.Alphabetic;
    this.gridLangs.enabled = true;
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
}
