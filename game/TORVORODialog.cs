/*
 * Static factories that turn a Resources prefab path into a dialog or panel component. The first
 * request for a path loads and instantiates the prefab under the last UIRoot, checks that it
 * carries T, registers it with TORVORO.instance() under the path and deactivates it. Later
 * requests for the same path return that registered instance, so each call overwrites its title,
 * message, delegate and id. ShowDialog variants then call onShow, GetDialog leaves the dialog to
 * the caller, and the CreateView variants return the panel deactivated.
 */
using UnityEngine;

public class TORVORODialog : MonoBehaviour {

	//Generic function for answer dialog
	public static T GetDialog<T>(string pathToPrefab, string title, string message, DelegateOnDialogClicked dialogDel) where T : TORVORODialogBase
	{
		// Configures the dialog the same way ShowDialog does but never calls onShow, so the caller
		// decides when it appears.
		T dialogScript = createNewDialog<T>(pathToPrefab);
		if (dialogScript == null)
			return null;

        dialogScript.setTitleAndMessage(title, message);
		dialogScript.setDelegate(dialogDel);
		// The id is set to -1 on every call, so an id left on a reused, registered dialog does not
		// carry over.
		dialogScript.setDialogId (-1);
		return dialogScript;
	}

	//Generic function for answer dialog
	public static T ShowDialog<T>(string pathToPrefab, string title, string message, DelegateOnDialogClicked dialogDel) where T : TORVORODialogBase
	{
		T dialogScript = createNewDialog<T>(pathToPrefab);
		if (dialogScript == null)
			return null;
        
        dialogScript.setTitleAndMessage(title, message);
		dialogScript.setDelegate(dialogDel);
		dialogScript.setDialogId (-1);
		dialogScript.onShow();
		return dialogScript;
	}

	/// <summary>
	/// Same steps as the overload above, but the callback goes through setDelegateWithReturn
	/// instead of setDelegate.
	/// </summary>
	public static T ShowDialog<T>(string pathToPrefab, string title, string message, DelegateOnDialogClickedWithReturn dialogDel) where T : TORVORODialogBase
	{
		T dialogScript = createNewDialog<T>(pathToPrefab);
		if (dialogScript == null)
			return null;
        
        dialogScript.setTitleAndMessage(title, message);
		dialogScript.setDelegateWithReturn(dialogDel);
		dialogScript.setDialogId (-1);
		dialogScript.onShow();
		return dialogScript;
	}

	public static T ShowDialog<T>(string pathToPrefab, string title, string message) where T : TORVORODialogBase
	{
		T dialogScript = createNewDialog<T>(pathToPrefab);
		if (dialogScript == null)
			return null;
        
        dialogScript.setTitleAndMessage(title, message);
		dialogScript.setDelegate(null);
		dialogScript.setDialogId (-1);
		dialogScript.onShow();
		return dialogScript;
	}

	public static T CreateViewAsDialog<T>(string pathToPrefab) where T : TORVOROGuiPanelInterface
	{
		T dialogScript = createNewViewAsDialog<T>(pathToPrefab);
		if (dialogScript == null)
			return null;

		dialogScript.setDelegate(null);
		// Deactivating here also hides a registered instance that happens to be visible, so every
		// returned view starts hidden.
		dialogScript.gameObject.SetActive(false);
		return dialogScript;
	}

	public static T CreateViewAsDialog<T>(string pathToPrefab, DelegateOnDialogClicked dialogDel) where T : TORVOROGuiPanelInterface
	{
		T dialogScript = createNewViewAsDialog<T>(pathToPrefab);
		if (dialogScript == null)
			return null;

		dialogScript.setDelegate(dialogDel);
		dialogScript.gameObject.SetActive(false);
		return dialogScript;
	}

	public static T CreateViewAsDialog<T>(string pathToPrefab, DelegateOnDialogClickedWithReturn dialogDel) where T : TORVOROGuiPanelInterface
	{
		T dialogScript = createNewViewAsDialog<T>(pathToPrefab);
		if (dialogScript == null)
			return null;
        
		dialogScript.setDelegateWithReturn (dialogDel);
		dialogScript.gameObject.SetActive(false);
		return dialogScript;
	}

	/// <summary>
	/// A tooltip is built by the panel path, so TORVOROToolTipInterface must be a
	/// TORVOROGuiPanelInterface.
	/// </summary>
	public static T CreateViewAsTooltip<T>(string pathToPrefab) where T : TORVOROToolTipInterface
	{
		T dialogScript = createNewViewAsDialog<T>(pathToPrefab);
		if (dialogScript == null)
			return null;

		dialogScript.setDelegate(null);
		dialogScript.gameObject.SetActive(false);
		return dialogScript;
	}

	private static T createNewDialog<T>(string pathToPrefab) where T : TORVORODialogBase
	{
		// Cache lookup keyed by prefab path. On a hit nothing is loaded, and the instance is
		// returned in whatever active state it has.
		T dialogScript = TORVORO.instance().getDialogIfExist<T>(pathToPrefab);
		if (dialogScript != null)
			return dialogScript;

		// Resources.Load returns null for a path with no GameObject prefab, and the method then
		// returns null without instantiating anything.
		UnityEngine.Object prefab = Resources.Load(pathToPrefab, typeof(GameObject));
		GameObject newDialog = prefab == null ? null : Instantiate(prefab) as GameObject;
		if (newDialog == null)
			return null;
		
		// Needs at least one UIRoot in UIRoot.list, because an empty list makes the index -1 and
		// throws.
		newDialog.transform.SetParent(UIRoot.list[UIRoot.list.Count - 1].transform); //Dialog is always on top
		// SetParent keeps the world scale by default, so the local scale is reset to 1 to match
		// the parent UI's scale.
		newDialog.transform.localScale = new Vector3(1, 1, 1);
		dialogScript = newDialog.GetComponent<T>();
		// Returns null when the prefab lacks T. The copy is dropped and nothing is cached.
		if (dialogScript == null)
		{
			Destroy(newDialog);
			return null; //Wrong prefab
		}

		// Only prefabs that passed the component check are registered, so a failed path is loaded
		// again on the next request.
		TORVORO.instance().addDialog<T>(pathToPrefab, dialogScript);
		dialogScript.gameObject.SetActive(false);
		return dialogScript;
	}

	private static T createNewViewAsDialog<T>(string pathToPrefab) where T : TORVOROGuiPanelInterface
	{
		// Same load, check and register steps as createNewDialog, but for any
		// TORVOROGuiPanelInterface.
		T dialogScript = TORVORO.instance().getDialogIfExist<T>(pathToPrefab);
		if (dialogScript != null)
			return dialogScript;

		UnityEngine.Object prefab = Resources.Load(pathToPrefab, typeof(GameObject));
		GameObject newDialog = prefab == null ? null : Instantiate(prefab) as GameObject;
		if (newDialog == null)
			return null;
		
		newDialog.transform.SetParent(UIRoot.list[UIRoot.list.Count - 1].transform); //Dialog is always on top
		newDialog.transform.localScale = new Vector3(1, 1, 1);
		dialogScript = newDialog.GetComponent<T>();
		if (dialogScript == null)
		{
			Destroy(newDialog);
			return null; //Wrong prefab
		}

		TORVORO.instance().addDialog<T>(pathToPrefab, dialogScript);
		dialogScript.gameObject.SetActive(false);
		return dialogScript;
	}
}
