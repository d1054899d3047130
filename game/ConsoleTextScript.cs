using UnityEngine;

public class ConsoleTextScript : MonoBehaviour {

    Animator animator;
    UILabel tvLabel;
    public bool isWorking;

	// Use this for initialization
	void Awake () {
	    animator = GetComponent<Animator>();
        tvLabel = GetComponent<UILabel>();
        animator.enabled = true;
        isWorking = false;
        gameObject.SetActive(false);
	}

    public void start(string txt, Color newColor)
    {
        startAnimatorNow(txt,newColor);
    }

    private void startAnimatorNow(string txt, Color newColor)
    {
        gameObject.SetActive(true);
        tvLabel.text = txt;
        tvLabel.color = newColor;
        // Layer 0 at normalized time 0 restarts the state from its beginning, even if an earlier
        // message is still animating.
        animator.Play("MoveUpAndFadeOut", 0, 0f);
        isWorking = true;
    }

    public void stopAnimationsWorking()
    {
        isWorking = false;
        animator.StopPlayback();
        gameObject.SetActive(false);
    }
}
