/*
 * Lists five save slots and, when one is pressed, hides itself and opens a world chooser for that
 * slot's file. Each button is bound to its index once on awake and refreshed on every show.
 */
using UnityEngine;

public class ChooseSaveUI : TORVOROGuiPanelInterface {
	public BtnChoseSavePosScript[] btnsSaves;

	public static string[] worldSpriteNames = { "greenWorld", "iceWorld", "cloudWorld"};

	public static ChooseSaveUI create() {
		return TORVOROGuiPanelInterface.create<ChooseSaveUI>("NEWUI/ChooseSaveSlotUI", "ChooseSaveUI");
	}

	public override void onAwake (TORVOROData data)
	{
		for (int i = 0; i < 5; i++) {
			btnsSaves[i].initAs(i, this);
		}
	}
	public override void onShowUpdate()
	{
		for (int i = 0; i < 5; i++) {
			btnsSaves[i].refresh();
		}
	}
	public override void onNotifyFromButton (int btnID, int actionID)
	{
		// btnID is the index each button received from initAs, so it maps straight back into
		// btnsSaves.
		int fileID = btnsSaves[btnID].getFileID();
		onHide();

		ChooseWorldPanel panel = ChooseWorldPanel.create();
		panel.choosedSlot = fileID;
		panel.onShow ();
	}
}
