using System.Collections;
using UnityEngine;

/// <summary>
/// Label that, on each change, floats the previous text away on a pooled copy.
/// </summary>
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
    for (int index = 0; index < (int) this.labelNumber; ++index)
    {
      GameObject gameObject = NGUITools.AddChild(((Component) this).gameObject, this.prefabLabel);
      UITweener component = gameObject.GetComponent<UITweener>();
      if ((UnityEngine.Object) component != (UnityEngine.Object) null)
        component.AddOnFinished((EventDelegate.Callback) (() => gameObject.SetActive(false)));
      gameObject.SetActive(false);
      this.arrayWithLabelCpy.Add((object) gameObject);
    }
    // The prefab is destroyed after the copies are made, so it cannot be shared by several labels.
    UnityEngine.Object.DestroyImmediate((UnityEngine.Object) this.prefabLabel);
  }

  private void playAnimationFor(GameObject childToShow, string textToShow)
  {
    if ((UnityEngine.Object) childToShow == (UnityEngine.Object) null)
      return;
    UITweener component1 = childToShow.GetComponent<UITweener>();
    if ((UnityEngine.Object) component1 == (UnityEngine.Object) null)
      return;
    childToShow.GetComponent<UILabel>().text = textToShow;
    // Reset first so a reused copy starts from the beginning of its tween.
    component1.ResetToBeginning();
    childToShow.SetActive(true);
    component1.PlayForward();
  }

  public void addTopText(string newText)
  {
    if (this.arrayWithLabelCpy == null)
    {
      this.labelNormal.text = newText;
    }
    else
    {
      GameObject childToShow = (GameObject) null;
      for (int index = 0; index < this.arrayWithLabelCpy.Count; ++index)
      {
        GameObject gameObject = (GameObject) this.arrayWithLabelCpy[index];
        if (!gameObject.activeSelf)
        {
          childToShow = gameObject;
          break;
        }
      }
      if ((UnityEngine.Object) childToShow == (UnityEngine.Object) null)
      {
        this.labelNormal.text = newText;
      }
      else
      {
        // The old text is animated away before the label takes the new value; with no free copy
        // the text just changes.
        this.playAnimationFor(childToShow, this.labelNormal.text);
        this.labelNormal.text = newText;
      }
    }
  }

  public void showPopText(string newText)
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

  public void updateText(string newText)
  {
    if ((UnityEngine.Object) this.labelNormal == (UnityEngine.Object) null)
      return;
    this.labelNormal.text = newText;
  }
}
