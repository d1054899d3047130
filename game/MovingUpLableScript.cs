using UnityEngine;

public class MovingUpLableScript : MonoBehaviour
{

    UILabel originalLabel;
    UILabel cpyLabel;
    float animTime = 0.5f;
    float moveUp = 120;

    void Awake()
    {

        // Instantiate runs Awake on the copy too, whose name ends in "(Clone)"; returning here
        // stops it cloning itself again before its script is destroyed below.
        if (this.name.Contains("(Clone)"))
        {
            return;
        }
        originalLabel = GetComponent<UILabel>();
        cpyLabel = Instantiate(originalLabel) as UILabel;
        cpyLabel.transform.parent = originalLabel.transform;
        cpyLabel.transform.localScale = new Vector3(1, 1, 1);

        // One depth above the original, so the fading copy draws over the new text.
        cpyLabel.depth = originalLabel.depth + 1;

        endScript();

        DestroyImmediate(cpyLabel.GetComponent<MovingUpLableScript>());

    }

    public void updateTextWith(string oldValue)
    {
        updatedValueEvent(oldValue);
    }

    private void updatedValueEvent(string oldText)
    {

        // Cancels the hide left pending by an earlier update, which would otherwise cut this
        // animation short.
        CancelInvoke("endScript");

        cpyLabel.text = oldText;

        cpyLabel.gameObject.SetActive(true);
        cpyLabel.transform.localPosition = new Vector3(0, 0, 0);
        cpyLabel.alpha = 1f;
        TweenPosition.Begin(cpyLabel.gameObject, animTime, new Vector3(0, moveUp, 0));
        TweenAlpha.Begin(cpyLabel.gameObject, animTime, 0, 0);

        // Hides the copy at 0.55 s, just after both 0.5 s tweens end.
        Invoke("endScript", animTime + 0.05f);
    }

    void endScript()
    {
        cpyLabel.gameObject.SetActive(false);
        cpyLabel.transform.localPosition = new Vector3(0, 0, 0);
        cpyLabel.alpha = 1f;
    }


}
