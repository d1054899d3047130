/*
 * Lets a label animate its previous text away while it shows the new text. Awake builds a pool of
 * hidden child clones from prefabLabel, and each clone hides itself when its UITweener finishes.
 * addTopText hands the old text to a free clone and then overwrites the main label. showPopText
 * only animates the given text. updateText only sets the main label.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof (UILabel))]
public class TORVOROAnimLabel : MonoBehaviour
{
  public GameObject prefabLabel;
  public short labelNumber = 5;
  private UILabel labelNormal;
  private ArrayList arrayWithLabelCpy;

  private void Awake()
  {
    this.labelNormal = this.GetComponent<UILabel>();
    this.arrayWithLabelCpy = new ArrayList();
    for (int index = 0; index < this.labelNumber; ++index)
    {
      GameObject labelCopy = NGUITools.AddChild(this.gameObject, this.prefabLabel);
      UITweener tweener = labelCopy.GetComponent<UITweener>();
      if (tweener != null)
        tweener.AddOnFinished(() => labelCopy.SetActive(false));
      labelCopy.SetActive(false);
      this.arrayWithLabelCpy.Add(labelCopy);
    }
    UnityEngine.Object.DestroyImmediate(this.prefabLabel);
  }

  private void playAnimationFor(GameObject childToShow, string textToShow)
  {
    if (childToShow == null)
      return;
    UITweener tweener = childToShow.GetComponent<UITweener>();
    if (tweener == null)
      return;
    childToShow.GetComponent<UILabel>().text = textToShow;
    // Rewinds the tween before activation so a reused clone starts from its first frame instead of
    // its finished state.
    tweener.ResetToBeginning();
    childToShow.SetActive(true);
    tweener.PlayForward();
  }

  public void addTopText(string newText)
  {
    if (this.arrayWithLabelCpy == null)
    {
      // Before Awake has built the pool, the text is just set with no animation.
      this.labelNormal.text = newText;
    }
    else
    {
      GameObject childToShow = null;
      for (int index = 0; index < this.arrayWithLabelCpy.Count; ++index)
      {
        GameObject labelCopy = (GameObject) this.arrayWithLabelCpy[index];
        if (!labelCopy.activeSelf)
        {
          childToShow = labelCopy;
          break;
        }
      }
      if (childToShow == null)
      {
        // When every clone is still animating, the main text still changes, only without the
        // fly-off. showPopText drops the pop-up in that case instead.
        this.labelNormal.text = newText;
      }
      else
      {
        // The current text is read before it is replaced, so the clone carries the old value.
        // Swapping these two lines would animate the new text instead.
        this.playAnimationFor(childToShow, this.labelNormal.text);
        this.labelNormal.text = newText;
      }
    }
  }

  public void showPopText(string newText)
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

  public void updateText(string newText)
  {
    // labelNormal is assigned in Awake, so a call that comes earlier is ignored.
    if (this.labelNormal == null)
      return;
    this.labelNormal.text = newText;
  }
}
