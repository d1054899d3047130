/*
 * Adds NGUI-style feedback to a UIButton: a scale tween on hover and press, a click sound on
 * press, and colour changes on the first child's sprite and label. Awake caches UIButton and
 * BoxCollider, hooks the child colour handlers through UIEventListener, sets the button's
 * background colours, and then calls the onAwake hook for subclasses. Start records the base scale
 * mScale once. OnPress, OnHover and OnSelect scale relative to it, and OnDisable snaps back to it.
 * The enable and disable helpers switch the UIButton state, and where present the collider, so
 * input is blocked or restored.
 */
using System;
using UnityEngine;

[RequireComponent(typeof (UIButton))]
public class TORVOROButton : MonoBehaviour
{
  public bool enableAutoSound = true;
  public bool enableAutoColor = true;
  public bool enableAutoBckColor = true;
  public bool forceClearButtonColors;
  public bool changeColorForChildren;
  public Color normalTextColor = Color.white;
  public Color selectedTextColor = Color.gray;
  public Color normalBckColor = Color.white;
  public Color selectedBckColor = Color.gray;
  [HideInInspector]
  public Transform tweenTarget;
  /// <summary>
  /// Multipliers applied with Vector3.Scale to mScale: a base scale of (1,1,1) becomes 1.02 on
  /// hover and 0.95 (below) when pressed.
  /// </summary>
  protected Vector3 hover = new Vector3(1.02f, 1.02f, 1.02f);
  protected Vector3 pressed = new Vector3(0.95f, 0.95f, 0.95f);
  /// <summary>
  /// Each scale tween lasts 0.02 seconds.
  /// </summary>
  protected float duration = 0.02f;
  protected UISprite icoButton;
  protected UILabel txtButton;
  protected Vector3 mScale;
  protected bool mStarted;
  protected UIButton btnAction;
  protected BoxCollider boxColider;

  public void addOnClickDelegate(MonoBehaviour parent, string functionName)
  {
    // Fetches UIButton lazily so a delegate can be attached before Awake has run.
    if (this.btnAction == null)
      this.btnAction = this.GetComponent<UIButton>();
    // EventDelegate.Set replaces the whole onClick list, so any handlers added earlier are
    // dropped.
    EventDelegate.Set(this.btnAction.onClick, new EventDelegate(parent, functionName));
  }

  /// <summary>
  /// Disabled state plus a disabled collider means the button gets no input at all.
  /// disableBtnWithoutCollision keeps the collider and disables the UIButton component instead, and
  /// enableBtn reverses both variants.
  /// </summary>
  public void disableBtn()
  {
    if (this.btnAction != null)
      this.btnAction.SetState(UIButtonColor.State.Disabled, true);
    if (this.boxColider == null)
      return;
    this.boxColider.enabled = false;
  }

  public void disableBtnWithoutCollision()
  {
    if (this.btnAction == null)
      return;
    this.btnAction.SetState(UIButtonColor.State.Disabled, true);
    this.btnAction.enabled = false;
  }

  public void enableBtn()
  {
    if (this.btnAction != null)
    {
      this.btnAction.SetState(UIButtonColor.State.Normal, true);
      this.btnAction.enabled = true;
    }
    if (this.boxColider == null)
      return;
    this.boxColider.enabled = true;
  }

  private void Awake()
  {
    this.btnAction = this.GetComponent<UIButton>();
    this.boxColider = this.GetComponent<BoxCollider>();
    try
    {
      this.tweenTarget = this.gameObject.transform;
      // GetChild(0) throws when the button has no children, and the empty catch swallows it. Such
      // a button gets no colour handlers and keeps tweenTarget as set just above.
      Transform child = this.gameObject.transform.GetChild(0);
      if (child != null)
      {
        this.icoButton = child.gameObject.GetComponent<UISprite>();
        if (this.icoButton != null && this.changeColorForChildren)
          this.icoButton.color = this.normalTextColor;
        this.txtButton = child.gameObject.GetComponent<UILabel>();
        if (this.txtButton != null && this.changeColorForChildren)
          this.txtButton.color = this.normalTextColor;
        // onSelect and onPress both route to onSelectIco, so pressing tints the child like a
        // selection. These assignments replace any handler already set on this object's listener.
        UIEventListener.Get(this.gameObject).onSelect = new UIEventListener.BoolDelegate(this.onSelectIco);
        UIEventListener.Get(this.gameObject).onPress = new UIEventListener.BoolDelegate(this.onSelectIco);
        UIEventListener.Get(this.gameObject).onClick = new UIEventListener.VoidDelegate(this.onClickIco);
      }
    }
    catch
    {
    }
    if (this.enableAutoBckColor)
    {
      this.btnAction.defaultColor = this.normalBckColor;
      this.btnAction.pressed = this.selectedBckColor;
      this.btnAction.hover = Color.white;
    }
    // Runs after the automatic background colours, so forceClearButtonColors wins when both flags
    // are set.
    if (this.forceClearButtonColors)
    {
      this.btnAction.defaultColor = Color.white;
      this.btnAction.pressed = Color.white;
      this.btnAction.hover = Color.white;
    }
    this.onAwake();
  }

  protected virtual void onAwake()
  {
  }

  private void Start()
  {
    // OnPress and OnHover may call Start before Unity does, and this guard makes sure mScale is
    // captured only once.
    if (this.mStarted)
      return;
    this.mStarted = true;
    if (this.tweenTarget == null)
      this.tweenTarget = this.transform;
    this.mScale = this.tweenTarget.localScale;
  }

  private void OnEnable()
  {
    if (!this.mStarted)
      return;
    // Before Start has run there is no mScale to restore. Afterwards, re-enabling restores the
    // hover size if the pointer is still over the button.
    this.OnHover(UICamera.IsHighlighted(this.gameObject));
  }

  private void OnDisable()
  {
    if (!this.mStarted || this.tweenTarget == null)
      return;
    TweenScale scaleTween = this.tweenTarget.GetComponent<TweenScale>();
    if (scaleTween == null)
      return;
    // Snaps the target back to its base scale so a button disabled mid-press does not keep the
    // pressed size.
    scaleTween.value = this.mScale;
    scaleTween.enabled = false;
  }

  private void OnPress(bool isPressed)
  {
    if (!this.enabled)
      return;
    if (!this.mStarted)
      this.Start();
    // Picks the target scale. Pressed gives mScale times 0.95. Released while still highlighted
    // gives times 1.02, otherwise mScale itself. Example: mScale (2,2,1) pressed tweens to
    // (1.9,1.9,0.95).
    TweenScale.Begin(this.tweenTarget.gameObject, this.duration, isPressed ? Vector3.Scale(this.mScale, this.pressed) : (UICamera.IsHighlighted(this.gameObject) ? Vector3.Scale(this.mScale, this.hover) : this.mScale)).method = UITweener.Method.EaseInOut;
    // The sound plays only on press-down, not release, and only when the sound factory instance
    // exists.
    if (!this.enableAutoSound || !(isPressed & TORVOROFactorySound.Instance() != null))
      return;
    TORVOROFactorySound.Instance().playClickButton();
  }

  private void OnHover(bool isOver)
  {
    if (!this.enabled)
      return;
    if (!this.mStarted)
      this.Start();
    TweenScale.Begin(this.tweenTarget.gameObject, this.duration, isOver ? Vector3.Scale(this.mScale, this.hover) : this.mScale).method = UITweener.Method.EaseInOut;
  }

  private void OnSelect(bool isSelected)
  {
    // Selection enlarges the button only under the controller scheme. Deselection always goes
    // through OnHover(false) and restores mScale.
    if (!this.enabled || isSelected && UICamera.currentScheme != UICamera.ControlScheme.Controller)
      return;
    this.OnHover(isSelected);
  }

  private void onSelectIco(GameObject go, bool state)
  {
    if (!this.enableAutoColor)
      return;
    if (this.icoButton != null)
    {
      if (state)
        this.icoButton.color = this.selectedTextColor;
      else
        this.icoButton.color = this.normalTextColor;
    }
    if (this.txtButton == null)
      return;
    if (state)
      this.txtButton.color = this.selectedTextColor;
    else
      this.txtButton.color = this.normalTextColor;
  }

  /// <summary>
  /// A click resets the tint that the press handler set to selectedTextColor.
  /// </summary>
  private void onClickIco(GameObject go)
  {
    if (!this.enableAutoColor)
      return;
    if (this.icoButton != null)
      this.icoButton.color = this.normalTextColor;
    if (this.txtButton == null)
      return;
    this.txtButton.color = this.normalTextColor;
  }
}
