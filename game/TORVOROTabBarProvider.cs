/*
 * Links tab buttons and GUI views by index. Each button gets a delegate that, when pressed, calls
 * selectTab, which shows the matching view and selects its button while hiding and deselecting the
 * rest. initTabs runs once, from Awake or from the first selectTab, whichever comes first.
 */
using UnityEngine;

public class TORVOROTabBarProvider : MonoBehaviour {
	public TORVOROTabButtonScript[] tabButtons;
	public TORVOROGuiPanelInterface[] guiViews;
	private OnTabBarChanged tabDelegate;
	public int lastAndFirstTab;
	private bool tabsInitiated;
	
	//----------------------------------------------
	// BUILD IN METHODS
	//----------------------------------------------
	private void Awake () {
		initTabs ();
	}
	
	//----------------------------------------------
	// PRIVATE METHODS
	//----------------------------------------------
	private void initTabs() {
		if (tabsInitiated) {
			return;
		}
		tabsInitiated = true;

		// This single delegate is shared by all buttons; each button passes its own index back.
		tabDelegate += OnTabBarChanged;
		
		createButtons ();
		createViews ();
	}

	private void OnTabBarChanged (int tabBarId, bool state) {
		selectTab (tabBarId);
	}
	
	private void createButtons() {
		if (tabButtons == null) {
			return;
		}

		for (int i = 0; i < tabButtons.Length; i ++) {
			TORVOROTabButtonScript btn = tabButtons [i];
			// Buttons start deselected and views start hidden until selectTab picks one.
			btn.initAsTabButton (i, false, tabDelegate);
		}
	}
	
	private void createViews() {
		if (guiViews == null) {
			return;
		}

		for (int i = 0; i < guiViews.Length; i ++) {
			TORVOROGuiPanelInterface pan = guiViews [i];
			pan.onHide ();
		}
	}

	/// <summary>
	/// guiViews must have at least as many entries as tabButtons. With no buttons, only the first
	/// view is shown. An id outside the button range hides every view.
	/// </summary>
	public void selectTab(int id) {
		initTabs ();
		if (tabButtons == null) {
			guiViews [0].onShow ();
			return;
		}

		for (int i = 0; i < tabButtons.Length; i ++) {
			if (i == id) {
				guiViews [i].onShow ();
				tabButtons [i].selectButton ();
				lastAndFirstTab = i;
			} else {
				guiViews [i].onHide ();
				tabButtons [i].deselectButton ();
			}
		}
	}

	public void onHide() {
		if (tabButtons == null) {
			guiViews [0].onHide ();
			return;
		}

		for (int i = 0; i < tabButtons.Length; i ++) {
			guiViews[i].onHide();
			tabButtons[i].deselectButton ();
		}
	}
}
