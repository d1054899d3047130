/*
 * Shows either the bright enabled sprite or the dark disabled sprite of an on/off button,
 * whichever matches the given state.
 */
using UnityEngine;

namespace BelteRex
{
	public class CheckButtonScript : MonoBehaviour 
	{
		public UISprite btnEnable;
		public UISprite btnDisable;

		private bool btnState = true;
		// Use this for initialization
		void Awake () 
		{
			btnEnable.color = Color.white;
			btnDisable.color = new Color(0.1f,0.1f,0.1f);
			// The button starts in the enabled state until updateButtonState is called with false.
			updateButtonState(btnState);
		}

		public void updateButtonState(bool state)
		{
			if(state)
			{
				btnEnable.gameObject.SetActive(true);
				btnDisable.gameObject.SetActive(false);
			}else {
				btnEnable.gameObject.SetActive(false);
				btnDisable.gameObject.SetActive(true);
			}
		}
	}
}
