using System.Collections;
using UnityEngine;

/// <summary>
/// Counter label that also pops up a floating "+ n" or "- n" label for each change, from a fixed
/// pool of copies.
/// </summary>
public class TORVOROAnimCounterLabel : TORVOROCounterLabel
{
  public GameObject prefabLabel;
  public short labelNumber = 5;
  private ArrayList arrayWithLabelCpy;

  private void Awake()
  {
    this.labelNormal = this.GetComponent<UILabel>();
    this.setNewValue();
    this.endValue = this.actualValue;
    this.arrayWithLabelCpy = new ArrayList();
    for (int index = 0; index < (int) this.labelNumber; ++index)
    {
      GameObject gameObject = NGUITools.AddChild(((Component) this).gameObject, this.prefabLabel);
      UITweener component = gameObject.GetComponent<UITweener>();
      if ((UnityEngine.Object) component != (UnityEngine.Object) null)
        component.AddOnFinished((EventDelegate.Callback) (() => gameObject.SetActive(false)));
      gameObject.SetActive(false);
      this.arrayWithLabelCpy.Add((object) gameObject);
    }
    // The prefab is destroyed after the pool is built, so it must be a scene object used only
    // here.
    UnityEngine.Object.DestroyImmediate((UnityEngine.Object) this.prefabLabel);
  }

  private void playAnimationFor(GameObject childToShow, string newText)
  {
    if ((UnityEngine.Object) childToShow == (UnityEngine.Object) null)
      return;
    UIPlayTween component1 = childToShow.GetComponent<UIPlayTween>();
    if ((UnityEngine.Object) component1 == (UnityEngine.Object) null)
      return;
    childToShow.GetComponent<UILabel>().text = newText;
    childToShow.SetActive(true);
    component1.Play(true);
  }

  /// <summary>
  /// Zero or negative differences both show as "- n"; values are truncated to whole numbers, so 0.7
  /// shows "- 0".
  /// </summary>
  public override void updateValue(float difference)
  {
    base.updateValue(difference);
    if ((double) difference > 0.0)
      this.addTopText("+ " + (object) (int) difference);
    else
      this.addTopText("- " + (object) (int) -difference);
  }

  public void updateToValue(float toValue)
  {
    // Difference is the target minus endValue. Example: endValue 100 to 80 gives -20, and equal
    // values show nothing.
    float difference = toValue - this.endValue;
    base.updateValue(difference);
    if ((double) difference > 0.0)
    {
      this.addTopText("+ " + (object) (int) difference);
    }
    else
    {
      if ((double) difference >= 0.0)
        return;
      this.addTopText("- " + (object) (int) -difference);
    }
  }

  /// <summary>
  /// When all pool labels are still animating, the popup is dropped.
  /// </summary>
  public void addTopText(string newText)
  {
    if (this.arrayWithLabelCpy == null)
      return;
    GameObject gameObject = (GameObject) null;
    for (int index = 0; index < this.arrayWithLabelCpy.Count; ++index)
    {
      GameObject childToShow = (GameObject) this.arrayWithLabelCpy[index];
      if (!childToShow.activeSelf)
      {
        gameObject = childToShow;
        break;
      }
    }
    if ((UnityEngine.Object) gameObject == (UnityEngine.Object) null)
      return;
    this.playAnimationFor(gameObject, newText);
  }

  public void addTopText(string newText, bool withAnimation)
  {
    if (!withAnimation)
    {
      // Without animation the text must parse as a float or this throws.
      this.endValue = float.Parse(newText);
      this.labelNormal.text = newText;
      this.setNewValue();
    }
    else
    {
      if (this.arrayWithLabelCpy == null)
        return;
      GameObject gameObject = (GameObject) null;
      for (int index = 0; index < this.arrayWithLabelCpy.Count; ++index)
      {
        GameObject childToShow = (GameObject) this.arrayWithLabelCpy[index];
        if (!childToShow.activeSelf)
        {
          gameObject = childToShow;
          break;
        }
      }
      if ((UnityEngine.Object) gameObject == (UnityEngine.Object) null)
        return;
      this.playAnimationFor(gameObject, newText);
    }
  }

  public void test2Adding()
  {
    this.updateValue(120f);
  }
}
