/*
 * Turns changes of a counter label into short floating "+ N" or "- N" pop-ups above the number.
 * Awake clones prefabLabel labelNumber times as hidden children, and each clone hides itself again
 * when its tween finishes, which puts it back in the pool. updateValue and updateToValue pass the
 * difference to the base counter, then addTopText picks the first hidden clone and plays its
 * UIPlayTween with the text. When every clone is still playing, the pop-up is dropped. The
 * two-argument addTopText without animation parses the text into endValue and writes it straight
 * to the main label.
 */
using System.Collections;
using UnityEngine;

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
    for (int index = 0; index < this.labelNumber; ++index)
    {
      GameObject labelCopy = NGUITools.AddChild(this.gameObject, this.prefabLabel);
      UITweener tweener = labelCopy.GetComponent<UITweener>();
      // labelCopy is declared inside the loop, so each lambda captures its own clone and hides
      // only that one when its tween ends.
      if (tweener != null)
        tweener.AddOnFinished(() => labelCopy.SetActive(false));
      labelCopy.SetActive(false);
      this.arrayWithLabelCpy.Add(labelCopy);
    }
    // The template is destroyed once the clones exist, so the clones are the only label instances
    // left after Awake.
    UnityEngine.Object.DestroyImmediate(this.prefabLabel);
  }

  private void playAnimationFor(GameObject childToShow, string newText)
  {
    if (childToShow == null)
      return;
    UIPlayTween playTween = childToShow.GetComponent<UIPlayTween>();
    if (playTween == null)
      return;
    // The text is written before the clone is activated, so the first visible frame already shows
    // the new value.
    childToShow.GetComponent<UILabel>().text = newText;
    childToShow.SetActive(true);
    playTween.Play(true);
  }

  public override void updateValue(float difference)
  {
    base.updateValue(difference);
    // The cast to int truncates, so 12.7 pops "+ 12". Unlike updateToValue, a zero difference
    // falls into the else branch and pops "- 0".
    if (difference > 0f)
      this.addTopText("+ " + (int) difference);
    else
      this.addTopText("- " + (int) -difference);
  }

  public void updateToValue(float toValue)
  {
    // Difference is the target minus endValue. Example: endValue 100 to 80 gives -20, and equal
    // values show nothing.
    float difference = toValue - this.endValue;
    base.updateValue(difference);
    if (difference > 0f)
    {
      this.addTopText("+ " + (int) difference);
    }
    else
    {
      if (difference >= 0f)
        return;
      this.addTopText("- " + (int) -difference);
    }
  }

  /// <summary>
  /// Scans in list order and takes the first inactive clone. If none is free, the method returns
  /// without showing anything.
  /// </summary>
  public void addTopText(string newText)
  {
    if (this.arrayWithLabelCpy == null)
      return;
    GameObject freeLabel = null;
    for (int index = 0; index < this.arrayWithLabelCpy.Count; ++index)
    {
      GameObject childToShow = (GameObject) this.arrayWithLabelCpy[index];
      if (!childToShow.activeSelf)
      {
        freeLabel = childToShow;
        break;
      }
    }
    if (freeLabel == null)
      return;
    this.playAnimationFor(freeLabel, newText);
  }

  public void addTopText(string newText, bool withAnimation)
  {
    if (!withAnimation)
    {
      // float.Parse throws on text that is not a number and follows the current culture's decimal
      // separator. The main label then shows the raw text rather than a formatted value.
      this.endValue = float.Parse(newText);
      this.labelNormal.text = newText;
      this.setNewValue();
    }
    else
    {
      if (this.arrayWithLabelCpy == null)
        return;
      GameObject freeLabel = null;
      for (int index = 0; index < this.arrayWithLabelCpy.Count; ++index)
      {
        GameObject childToShow = (GameObject) this.arrayWithLabelCpy[index];
        if (!childToShow.activeSelf)
        {
          freeLabel = childToShow;
          break;
        }
      }
      if (freeLabel == null)
        return;
      this.playAnimationFor(freeLabel, newText);
    }
  }

  /// <summary>
  /// Feeds a fixed +120 through updateValue, which both changes the counter and pops "+ 120".
  /// </summary>
  public void test2Adding()
  {
    this.updateValue(120f);
  }
}
