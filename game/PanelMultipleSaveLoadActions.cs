using UnityEngine;

/// <summary>
/// The five save slots (slotButtons, ButtonLoadGameScript), shown to load or to save a game. The
/// chosen slot goes to the ISaveLoadInterface parent; with no parent a loaded game is started here.
/// </summary>
public class PanelMultipleSaveLoadActions : TORVOROGuiPanelInterface
{
	public ButtonLoadGameScript[] slotButtons;

	private ISaveLoadInterface parent;

	private bool isLoadMode = true;

	public static PanelMultipleSaveLoadActions create()
	{
		return TORVOROGuiPanelInterface.create<PanelMultipleSaveLoadActions>("NEWUI/PanelMultipleSaveLoadActions", "PanelMultipleSaveLoadActions");
	}

	/// <summary>
	/// A tap on a slot (slotButtons_N) comes through its UIButton, as the prefab's wiring is missing.
	/// </summary>
	public override void onAwake(TORVOROData data)
	{
		for (int i = 0; i < slotButtons.Length; i++)
		{
			ButtonLoadGameScript slot = slotButtons[i];
			slot.initAs(i, this);
			UIButton btn = slot.GetComponent<UIButton>();
			if (btn == null)
			{
				btn = slot.gameObject.AddComponent<UIButton>();
			}
			EventDelegate.Add(btn.onClick, delegate ()
			{
				onClickSlot(slot);
			});
		}
	}

	public override void onShowUpdate()
	{
		for (int i = 0; i < slotButtons.Length; i++)
		{
			slotButtons[i].refresh();
		}
	}

	/// <summary>
	/// The parent is cleared here: callers set theirs right after showing the panel.
	/// </summary>
	public void showPanelAs(bool asLoad)
	{
		isLoadMode = asLoad;
		parent = null;
		onShow();
	}

	public void setParent(ISaveLoadInterface newParent)
	{
		parent = newParent;
	}

	public override void onClickClose()
	{
		onCloseClicked();
	}

	public void onCloseClicked()
	{
		onHide();
		if (parent != null)
		{
			parent.onCloseDialog();
		}
	}

	/// <summary>
	/// Loading goes through the slot, which answers only for a slot with a save. Saving takes any
	/// slot and asks before a save is overwritten.
	/// </summary>
	private void onClickSlot(ButtonLoadGameScript slot)
	{
		if (isLoadMode)
		{
			slot.onClickedButton();
			return;
		}
		int fileID = slot.getFileID();
		if (!DiggerUtils.fileExistV2(Game.slotFileName(fileID)))
		{
			saveTo(fileID);
			return;
		}
		DialogUtils.showDialogYesNo(TORVOROLoc.Get("dialog_save_override"), TORVOROLoc.Get("dialog_save_title_main"), delegate (int dialogId, TORVORODialogButtonType dialogReturnType)
		{
			if (dialogReturnType == TORVORODialogButtonType.YES)
			{
				saveTo(fileID);
			}
		});
	}

	/// <summary>
	/// A load slot sends its file id as actionID.
	/// </summary>
	public override void onNotifyFromButton(int btnID, int actionID)
	{
		if (!isLoadMode)
		{
			return;
		}
		loadFrom(actionID);
	}

	private void saveTo(int fileID)
	{
		if (parent != null)
		{
			parent.onSaveGameDelegate(Game.slotFileName(fileID), fileID);
		}
	}

	/// <summary>
	/// Without a parent the save is read first, so its world's scene (worldTypeID + 2) is the one
	/// loaded.
	/// </summary>
	private void loadFrom(int fileID)
	{
		string fileName = Game.slotFileName(fileID);
		ISaveLoadInterface loadParent = parent;
		onHide();
		Game.get().activeSaveSlot = fileID;
		if (loadParent != null)
		{
			loadParent.onLoadGameDelegate(fileName);
			return;
		}
		Game.get().startLoadingScreen();
		Game.get().loadGame(fileName);
		Game.get().onLoadScene(Game.game().worldTypeID + 2, false);
	}
}
