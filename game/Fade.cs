using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class Fade : MonoBehaviour
{
	
	public bool FadeOut;
	public bool FadeIn;
	public float Speed = 10f;
	public Color StartColor;
	public bool[]  Onces;
	private Color NoneColor = new Color(0f,0f,0f,0f);
		
	public virtual void  Start (){
	}
	
	public virtual void  UnFade (){
	}
	public virtual void FadeOutFunction ()
    {
        FadeOut = true;
        FadeIn = false;
    }

    public virtual void FadeInFunction ()
    {
        FadeIn = true;
        FadeOut = false;
    }
	
	public virtual void  Main (){
		if (FadeOut == true) {
			// Lerp by Speed * deltaTime closes a share of the gap each frame. At Speed 10 and 0.02
			// s that share is 0.2, so alpha slows near 1.
			GetComponent<CanvasGroup> ().alpha = Mathf.Lerp (GetComponent<CanvasGroup> ().alpha, 1, Speed * Time.deltaTime);

			// Lerp never reaches 1 exactly, so 0.98 counts as done. FadeIn has no such check and
			// stays set until a fade-out is asked for.
			if (GetComponent<CanvasGroup> ().alpha >= 0.98f) {
				FadeOut = false;
			}
		}

		if (FadeIn == true) {
			GetComponent<CanvasGroup> ().alpha = Mathf.Lerp (GetComponent<CanvasGroup> ().alpha, 0, Speed * Time.deltaTime);
		}

	}
}
