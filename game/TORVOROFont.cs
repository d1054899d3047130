/*
 * Registers its UILabel with the font manager and sets the label text from localizeKey through
 * TORVOROLocalization. wasInitialized makes each refresh set the text once, and setNeedRefresh
 * allows another refresh.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TORVOROFont : MonoBehaviour {
	public string localizeKey;
	private UILabel labelText;
	private bool wasInitialized;

	private void Awake () {
		// Without a manager, labelText stays null, so refreshText never changes the label.
		if (TORVOROFontMgr.mgr () == null) {
			return;
		}

		labelText = GetComponent<UILabel>();
		if (labelText != null) {
			labelText.keepCrispWhenShrunk = UILabel.Crispness.Always;
			labelText.UpdateNGUIText();
			TORVOROFontMgr.mgr ().addLabel(labelText);
		}

		refreshText ();
		// Reset after the Awake refresh, so Start fetches the localized text again.
		wasInitialized = false;
	}

	void Start () {
		refreshText ();
	}
	
	public void setNeedRefresh() {
		wasInitialized = false;
	}

	public virtual void refreshText() {
		if (labelText == null || wasInitialized) {
			return;
		}

		// An empty or null key leaves the text as set in the label and the flag unset.
		if (null != localizeKey && localizeKey.Length > 0) {
			wasInitialized = true;
			labelText.text = TORVOROLocalization.Get (localizeKey);
			labelText.keepCrispWhenShrunk = UILabel.Crispness.Always;
			labelText.UpdateNGUIText();
		}
	}
}
