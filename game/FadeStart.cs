using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class FadeStart : MonoBehaviour
{
	
	public bool FadeOut;
	public bool FadeIn;
	public float Speed = 10f;
	
	
	public Color StartColor;
	
	public bool[]  Onces;
	
	public bool LockedOnces;
	
	private Color NoneColor = new Color(0f,0f,0f,0f);
		
	public virtual void  Start (){
	}
	
	

	
	/// <summary>
	/// Clears only the first flag, so Onces needs at least one element.
	/// </summary>
	public virtual void  UnFade (){
		Onces[0]= false;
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
	
	
	/// <summary>
	/// Asking for one fade clears the other. FadeOut stops at 0.98, and FadeIn keeps easing toward
	/// 0 every call until a fade-out is asked for.
	/// </summary>
	public virtual void  Main (){
	

		// Needs a CanvasGroup on this object, fetched on every use.
		if (FadeOut == true) {
			GetComponent<CanvasGroup> ().alpha = Mathf.Lerp (GetComponent<CanvasGroup> ().alpha, 1f, Speed * Time.deltaTime);

			if (GetComponent<CanvasGroup> ().alpha >= 0.98f) {
				FadeOut = false;
			}
		}

		if (FadeIn == true) {
			GetComponent<CanvasGroup> ().alpha = Mathf.Lerp (GetComponent<CanvasGroup> ().alpha, 0, Speed * Time.deltaTime);
		}

	}
}
