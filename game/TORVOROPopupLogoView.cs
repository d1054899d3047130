/*
 * Runs the startup logo view. Each frame it shows TORVOROConst.TORVOROStatus in tvState. On first
 * open with more than one language, it shows a language panel after a delay. Otherwise it reports
 * DialogOK to the callback after 50 ms. A chosen language triggers the stored callback and hides
 * the panel. onDismissLogo fades the view out and then deactivates and destroys it.
 */
using UnityEngine;

public class TORVOROPopupLogoView : MonoBehaviour, IChooseLanguageInterface
{
  private DelegateOnDialogClicked onChoosedDel;
  public TORVOROSmallLanguagePanelActions mLangPanel;
  public UILabel tvState;

  private void Awake()
  {
    this.updateStatus();
    if (this.mLangPanel == null)
      return;
    // The panel starts hidden and only appears through onShowWithDelegate.
    this.mLangPanel.onHide();
  }

  private void Update()
  {
    this.updateStatus();
  }

  public void onShowWithDelegate(bool isFirstOpen, DelegateOnDialogClicked onChoosedLanguage)
  {
    this.onChoosedDel = onChoosedLanguage;
    if (isFirstOpen)
    {
      int languageCount = 0;
      if (TORVOROLocalization.mLanguages != null)
        languageCount = TORVOROLocalization.mLanguages.Length;
      if (languageCount > 1)
      {
        // Scheduled on TORVORO.instance rather than this object, so the panel opens even if this view
        // is deactivated within the 1000 ms delay.
        TORVOROThread.onPostStart(TORVORO.instance(), 1000, () =>
        {
          if (this.mLangPanel == null)
            return;
          // The view registers itself as the panel's delegate, so a chosen language comes back to
          // onChoosedLanguage below.
          this.mLangPanel.langDelegate = this;
          this.mLangPanel.onShow();
        });
        return;
      }
    }
    // Reached when this is not the first open, or when at most one language exists. The callback
    // then gets 0 and DialogOK without any panel.
    TORVOROThread.onPostStart(this, 50, () => onChoosedLanguage(0, TORVORODialogButtonType.DialogOK));
  }

  private void updateStatus()
  {
    if (this.tvState == null)
      return;
    // A null status is shown as empty text.
    if (TORVOROConst.TORVOROStatus == null)
      this.tvState.text = string.Empty;
    else
      this.tvState.text = TORVOROConst.TORVOROStatus;
  }

  void IChooseLanguageInterface.onChoosedLanguage(string newLangID)
  {
    // The chosen id is not passed on, and the callback always receives 0 and DialogOK.
    // onChoosedDel is set only by onShowWithDelegate.
    this.onChoosedDel(0, TORVORODialogButtonType.DialogOK);
    if (this.mLangPanel == null)
      return;
    this.mLangPanel.onHide();
  }

  public void onDismissLogo()
  {
    // Fades alpha to 0 over 1 second with ease-out. The post below deactivates and destroys the
    // view 500 ms after the fade starts.
    TweenAlpha.Begin(this.gameObject, 1f, 0.0f, 0.0f).method = UITweener.Method.EaseOut;
    TORVOROThread.onPostStart(this, 500, () =>
    {
      this.gameObject.SetActive(false);
      UnityEngine.Object.DestroyImmediate(this.gameObject);
    });
  }
}
